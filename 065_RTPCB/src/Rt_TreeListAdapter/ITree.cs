using System;
using System.Runtime.InteropServices;

namespace Rt_TreeListAdapter;

/// <summary>
/// A tree or list view the host fills with nodes. Add makes a root node; wrap bulk changes in
/// BeginUpdate and EndUpdate.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ITree
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ITreeNode Add();

    /// <summary>
    /// Adds a child of argParentNode, or a root node when it is null, with the caption in the
    /// name column and the given image and data.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ITreeNode AddTreeNode(
        [In][MarshalAs(UnmanagedType.Interface)] ITreeNode argParentNode,
        [In][MarshalAs(UnmanagedType.BStr)] string argCaption,
        int argImageIndex,
        [In][MarshalAs(UnmanagedType.Interface)] Object argData
    );

    void BeginUpdate();

    void EndUpdate();

    void ClearNodes();

    /// <summary>
    /// Releases the data objects held by the nodes.
    /// </summary>
    void FreeNodesObject();

    int GetColumnCount();

    void SetColumnCaption(
        int argColumn,
        [In][MarshalAs(UnmanagedType.BStr)]
        string argValue
    );

    void FocusNode(int argIndex);
}
