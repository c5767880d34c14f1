/*
 * Declares the COM contract for a mechanical layer: its identity, an enabled flag, a kind, and a
 * mirror lookup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;

using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.Transaction;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5C3F2076-BE35-455E-BC76-F59A98801E38")]
public interface IPCBDM_MechanicalLayer : IPCBDM_Object
{
    new nint UID();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_MechanicalLayerEnabled();
    void SetProperty_MechanicalLayerEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// MirroredLayer returns a one-byte bool and writes the mirror through an out TV7_Layer. The
    /// data model is passed as an untyped IUnknown pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool MirroredLayer(out TV7_Layer argMirrorLayer, [MarshalAs(UnmanagedType.Interface)] object argDataModel);
    TMechanicalLayerKind GetProperty_Kind();
    void SetProperty_Kind(TMechanicalLayerKind argValue);
}
