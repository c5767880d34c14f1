using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// One designator record of a project's annotation: a part's logical and physical designators.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignatorRecord
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetChannelName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLogicalDesignator();
        int GetLogicalPartID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPhysicalDesignator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPhysicalDesignatorLocked();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueID();
    }
}
