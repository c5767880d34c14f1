/*
 * Declares a COM interface for a paste mask layer that exposes only a redeclared UID slot.
 */
using System.Runtime.InteropServices;
using Basic;

using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5B04735F-5A00-4743-9861-E760CD20331F")]
public interface IPCBDM_PasteMaskLayer : IPCBDM_Object
{
    new nint UID();
}
