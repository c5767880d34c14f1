/*
 * Declares a COM interface for one acquired node, giving source and target GUIDs as BSTRs and its
 * kind as TVaultAcquiredNodeKind.
 */
using System.Runtime.InteropServices;

namespace RT_AcquisitionServer;

[ComVisible(true)]
[Guid("0F225FE1-2F35-4EFE-8B67-C8D168F13102")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVaultAcquiredNode
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceNodeGUID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTagetNodeGUID();

    TVaultAcquiredNodeKind GetNodeKind();
}
