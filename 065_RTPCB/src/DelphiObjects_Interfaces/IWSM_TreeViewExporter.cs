using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Writes a document into a tree view (the physical hierarchy of a project).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_TreeViewExporter
    {
        void Export_Document([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argDocument, [MarshalAs(UnmanagedType.Interface)] Rt_TreeListAdapter.ITree argTree, [MarshalAs(UnmanagedType.Interface)] Rt_TreeListAdapter.ITreeNode argParentNode);
    }
}
