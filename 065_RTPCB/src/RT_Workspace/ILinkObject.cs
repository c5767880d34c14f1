/*
 * Declares a small COM-visible query interface that returns a linked object's physical designator,
 * comment and revision id as BSTR strings, a one-byte flag for whether it is a component, and an
 * integer termination type.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
 [ComVisible(true)]
 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 [Guid("803eea70-85ce-4226-987a-7027dc4ce766")]

 public interface ILinkObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        String DM_PhysicalDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        String DM_Comment();
        [return: MarshalAs(UnmanagedType.BStr)]
        String DM_RevisionId();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsComponent();
        int DM_GetTerminationType();
    }

}
