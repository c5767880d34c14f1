using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Packs projects into archives. Its caller (DM_CreateProjectPackage) passes an RT_Workspace.IProjectPackagerConfig; no member of the archiver is called yet.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Archiver
    {
        void CreateProjectPackage([MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProjectPackagerConfig argConfig);
    }
}
