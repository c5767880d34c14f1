using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A node of a revision's bill of materials: the item revision it stands for (in its vault)
    /// and the links that place it (one a designator).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemRevisionNode
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemRevisionVaultGUID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetItemRevision();
        int GetItemRevisionLinkCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionLink GetItemRevisionLink([In] int argIndex);
        /// <summary>The nodes below this one (the revisions its revision's BOM links).</summary>
        int GetNodeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionNode GetNode([In] int argIndex);
    }

    /// <summary>A revision's bill of materials as the vault answers it: the revision's own node first.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemRevisionNodesResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionNode GetFirstItemRevisionNode();
    }
}
