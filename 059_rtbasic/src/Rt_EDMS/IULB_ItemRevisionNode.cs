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
    }
}
