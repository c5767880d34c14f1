/*
 * Declares the COM interface for stepping through board layers. First, SetBeforeFirst and Next
 * move the position, Layer reads the current layer, and each AddFilter_ method names a layer group
 * and returns an IPCB_LayerIterator.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

//;IPCB_LayerIterator

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C7FBFF9D-365F-43E5-8A08-F1B1430FB47A")]
public interface IPCB_LayerIterator
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool First();
    void SetBeforeFirst();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Next();
    TV7_Layer Layer();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_SignalLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_ElectricalLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_InternalPlaneLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_MechanicalLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_MiscLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_LayerSet(
       [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

    /// <summary>
    /// Though marked DoNotUse, this member keeps its slot. IPCB_LayerListIterator repeats it ahead
    /// of its own members, so removing it there would shift them.
    /// </summary>
    void DoNotUse_AddFilter_LayerSet_10();
};
