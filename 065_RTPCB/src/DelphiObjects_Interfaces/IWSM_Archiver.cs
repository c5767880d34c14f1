using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Packs projects into archives. Its caller (DM_CreateProjectPackage) passes an IProjectPackagerConfig, a type no part declares yet, so no member is declared.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Archiver
    {
    }
}
