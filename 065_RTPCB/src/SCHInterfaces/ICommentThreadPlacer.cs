using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Places a comment thread interactively.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentThreadPlacer
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void SetStateFromLocation(TLocation argLocation);
        void SetStateFromObject([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argCommentedObject, TLocation argLocation);
        void SetStateFromRect(TLocation argLocation2);
        void EditLocation(TLocation argLocation);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetSchDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Comments.Interfaces.ICommentThreadGraphical GetCommentThread();
    }
}
