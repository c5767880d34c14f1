using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Handles of the sheet symbols that use a managed sheet, with the project and revision they come from.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IManagedSheetParentSymbolsInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentSymbolHandle(int argIndex);

        int GetState_ParentSymbolsHandlesCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ProjectFilePath();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();
    }
}
