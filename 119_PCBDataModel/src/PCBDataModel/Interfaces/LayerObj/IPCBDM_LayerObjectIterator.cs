using System;
using System.Runtime.InteropServices;
using Basic;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;
using ClientMapper = PCBDataModel.Interfaces.ClientMapper;

// f50564
namespace PCBDataModel.Interfaces.LayerObj;

// f50725
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8A175123-4D74-442B-A60C-7DDD3E97FE09")]
public interface IPCBDM_LayerObjectIterator : IPCB_LayerIterator
{
    // BELGENERATEDSTART Segment:4264-f50725

    // IPCB_Board.LayerIterator is obsolete. This can be used if IPCB_Board.LayerIterator_Other is passed
    // as an argument.  This allows layer objects to iterate over all layers
    // (going forwards or reverse direction ) within a layer stack.
    // Non returning layer objects (ie internal and plane layers - IPCB_InternalPlane) will be skipped.
    // Set the iterator to the first layer,
    // creating the filter because it was not already done. This method is
    // deprecated because it needlessly creates layer set object and pass
    // it back and forth between Melnotro Designer and the host application.
    // The filter flags should be set directly instead.
    [return: MarshalAs(UnmanagedType.I1)]
    bool First();
    // Set the iterator to the position before the first layer.
    void SetBeforeFirst();
    // Advance the iterator to the next layer object in stack order. Returns REFBOOL set
    // to whether it has found a new layer.
    [return: MarshalAs(UnmanagedType.I1)]
    bool Next();
    // Returns the v7 layer of the current layer object or 0 (eNoLayer).
    // Note, this method is deprecated. Use IPCB_LayerIterator.LayerObject()
    // instead. In future versions this method will be removed.
    TV7_Layer Layer();
    // Filter for signal planes. When an iterator has this type of filter set it will only advance to signal layer objects that have
    // been set to be routable.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_SignalLayers();
    // Filter for electrical planes. When an iterator has this type of filter set it will only advance to electrical layer objects.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_ElectricalLayers();
    // Filter for internal plane (split plane layers). When an iterator has this type of filter set it will only advance to plane layer objects.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_InternalPlaneLayers();
    // Filter for mechanical layers. When an iterator has this type of filter set it will only advance to mechanical layer objects that have
    // been set visible
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_MechanicalLayers();
    // Filter for misc layers. When an iterator has this type of filter set it will only advance to misc layer objects that have
    // been set visible.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_MiscLayers();
    // Filter onto the iterator a layer set argument.
    // Iterator will only return layer objects present within the layer set.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_LayerSet([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
    // Obsolete - For internal use only
    void DoNotUse_AddFilter_LayerSet_10();
    // Returns the layer object of the current layer.  This is preferred to the
    // layer iterator .Layer() method since the v7 layers will eventually be retired.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject LayerObject();

    // BELGENERATEDEND Segment:4264-f50725
}
