/*
 * Declares a layer iterator that extends IPCB_LayerIterator with cursor stepping (First, Next,
 * SetBeforeFirst) and accessors for the current item, plus filter methods that return the base
 * iterator type.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers;

#region Iterators

#region LayerObjectIterator

public interface ILayerObjectIterator : IPCB_LayerIterator
{
    bool First();

    void SetBeforeFirst();

    bool Next();

    TV7_LayerWrapper Layer();

    IPCB_LayerIterator AddFilter_SignalLayers();

    IPCB_LayerIterator AddFilter_ElectricalLayers();

    IPCB_LayerIterator AddFilter_InternalPlaneLayers();

    IPCB_LayerIterator AddFilter_MechanicalLayers();

    IPCB_LayerIterator AddFilter_MiscLayers();

    /// <summary>
    /// This overload takes a COM IPCB_LayerSet marshalled as an interface, and the next one takes a
    /// TLayerPartitionSet instead.
    /// </summary>
    IPCB_LayerIterator AddFilter_LayerSet(
        [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

    IPCB_LayerIterator AddFilter_LayerSet(TLayerPartitionSet argLayerSet);

    LayerObject LayerObject();
}

#endregion

#endregion
