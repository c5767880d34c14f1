/*
 * Declares a COM layer iterator that also holds a pointer-sized value. It redeclares navigation
 * and filter methods of the kind IPCB_LayerIterator offers, and COM interop builds a derived
 * interface's vtable only from its own declarations. The AddFilter methods return the iterator
 * interface, so filters can be chained.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

[ComVisible(true), Guid("85688C02-3D25-4029-A5F5-A3F70AF20A2B"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILayerValueIterator : IPCB_LayerIterator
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
    IPCB_LayerIterator AddFilter_LayerSet([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

    /// <summary>
    /// Declaring this method keeps a vtable slot at this position, so the following methods keep
    /// their offsets.
    /// </summary>
    void DoNotUse_AddFilter_LayerSet_10();

    nint GetValue();

    void SetValue([In] nint argValue);
}
