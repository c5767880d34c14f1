/*
 * Declares a single-method COM interface whose RemoveAll takes one graphical object passed as an
 * interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [Guid("77F8D644-A6E0-42B4-BF7A-DD250701E206")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUndoRedoCluster
    {
       void RemoveAll([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObj);
    }
}
