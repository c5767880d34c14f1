/*
 * Declares the COM iterator that the library creates, with FirstPCBObject and NextPCBObject for
 * stepping through primitives and setters for object, layer and area filters. Base members are
 * redeclared with new because an IUnknown-based interface gets no inherited vtable slots, so each
 * needs its own entry here, in the native order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("E5BF226E-8E2A-46A2-BBFC-89B62B9CF535")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_LibraryIterator : IPCB_AbstractIterator {
    new nint I_ObjectAddress();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive FirstPCBObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive NextPCBObject();

    new void SetState_FilterAll();

    new void AddFilter_ObjectSet(TObjectSet argObjectSet);

    new void AddFilter_LayerSet([In] ref TV6_LayerSet argLayerSet);

    new void AddFilter_LayerSet([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

    new void DoNotUse_AddFilter_LayerSet_7();

    new void AddFilter_IPCB_LayerSet(
        [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

    /// <summary>
    /// The array has no MarshalAs, so it marshals as a SAFEARRAY, the default for arrays in COM
    /// interfaces.
    /// </summary>
    new void AddFilter_LayerSetA(Basic.TV7_Layer[] argLayerSet);

    new void AddFilter_Area(int argx1, int argy1, int argx2, int argy2);

    new void AddFilter_AllLayers();
}
