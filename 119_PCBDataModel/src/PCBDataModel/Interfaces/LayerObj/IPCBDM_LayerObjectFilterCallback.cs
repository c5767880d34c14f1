/*
 * Lets a COM client supply a predicate that accepts or rejects a layer object passed to it,
 * answering with a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("50DBB833-7C68-4633-853A-CFB7F995E6C6")]
public interface IPCBDM_LayerObjectFilterCallback
{
    [return: MarshalAs(UnmanagedType.I1)] bool IsLayerAllowed([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
}
