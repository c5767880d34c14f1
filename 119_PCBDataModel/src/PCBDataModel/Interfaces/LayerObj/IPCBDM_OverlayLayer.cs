/*
 * Declares a COM interface for an overlay layer whose only own slot is the redeclared UID.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.Transaction;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A943C18E-7DCD-44E9-B07B-A47EF9967B2A")]
public interface IPCBDM_OverlayLayer : IPCBDM_Object
{
    new nint UID();
}
