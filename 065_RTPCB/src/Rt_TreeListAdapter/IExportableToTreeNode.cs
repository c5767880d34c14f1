using System.Runtime.InteropServices;


namespace Rt_TreeListAdapter;

/// <summary>
/// An object that adds itself (and what it holds) under a node of a tree view and returns the node
/// it added.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IExportableToTreeNode
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ITreeNode Export_ToTreeView([In][MarshalAs(UnmanagedType.Interface)] ITree argTree, [In][MarshalAs(UnmanagedType.Interface)] ITreeNode argNode);
}
