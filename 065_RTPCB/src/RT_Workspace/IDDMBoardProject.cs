using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDDMBoardProject: a compiled board project, as the schematic compilator hands it to
    /// the workspace (GetDDMProject).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDDMBoardProject
    {
        uint GetNetColorByName([MarshalAs(UnmanagedType.BStr)] string argNetName);
    }
}
