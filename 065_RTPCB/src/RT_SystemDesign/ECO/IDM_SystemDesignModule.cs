using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO
{
    /// <summary>
    /// A module of a system design, with the source document it comes from.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDM_SystemDesignModule : IDM_SystemDesignObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Source();
        // The module's files, title and entries as the workspace manager's comparators (165) read them.
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceProjectFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BoardFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Title();
        int DM_EntryCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDM_SystemDesignModuleEntry DM_Entries(int argIndex);
    }
}
