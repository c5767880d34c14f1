/*
 * Declares a COM-visible, IUnknown-based interface extending IPCBDM_Object whose single own
 * member, UID, returns a pointer-sized integer.
 */
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[GuidAttribute("A9000AA7-76F7-4AC1-A134-3627A643727B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBDM_LayerStackIterator : IPCBDM_Object
{
    nint UID();
}
