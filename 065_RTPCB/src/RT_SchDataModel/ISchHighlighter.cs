/*
 * Exposes one COM call that takes a graphical object, a document and a safe interface list; it
 * returns nothing, so any result can only come back through the argNets list the caller passes in.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Highlighter of schematic objects on a document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHighlighter
    {
        void GetState_AllNetsOnDocumentForGraphicalObject([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argGraphicalObject, [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argDocument, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNets);
    }
}
