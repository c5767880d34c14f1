/*
 * Declares the COM iterator over a group's child primitives, with FirstPCBObject and NextPCBObject
 * for stepping and filters on object kinds, layers or an area. Each method's place in the list
 * fixes its native vtable slot.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_GroupIterator interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("96B6A793-90BF-4036-95B1-D9FC96C783A1")]
public interface IPCB_GroupIterator : IPCB_AbstractIterator
{
    nint I_ObjectAddress();
    IPCB_Primitive FirstPCBObject();
    IPCB_Primitive NextPCBObject();
    void SetState_FilterAll();
    void AddFilter_ObjectSet(TObjectSet argObjectSet);
    void AddFilter_LayerSet([In] ref TV6_LayerSet argLayerSet);
    void AddFilter_LayerSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    /// <summary>
    /// This method keeps its vtable slot under this name; removing it would move every later method
    /// onto the wrong native entry.
    /// </summary>
    void DoNotUse_AddFilter_LayerSet_7();
    void AddFilter_IPCB_LayerSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    void AddFilter_LayerSetA(Basic.TV7_Layer[] argLayerSet);
    void AddFilter_Area(int argx1, int argy1, int argx2, int argy2);
    void AddFilter_AllLayers();
    void AddFilter_AllObjects();
}
