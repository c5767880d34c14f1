/*
 * Exposes a layer-to-integer map held in a LayerToCoordWrapper through IPCBDM_SafeLayerToCoord:
 * each explicit interface member calls the protected method of the same name, which dereferences
 * the wrapped map. The map is supplied only by the protected constructor; after the parameterless
 * constructor or after Dispose the field is null and every data member throws
 * NullReferenceException.
 */
using System;
using Basic;
using RT_PCB;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces.SafeLayerToCoord;

namespace Melnotro.Pcb;

public abstract class TPCBDM_AbstractSafeLayerToCoordAdapter : IPCBDM_SafeLayerToCoord, IDisposable
{

    private LayerToCoordWrapper? FLayerToCoord;

    /// <summary>
    /// The layer is converted to TV7_LayerWrapper by explicit cast to index the map.
    /// </summary>
    protected int GetProperty_Data(TV7_Layer aLayer) => FLayerToCoord![(TV7_LayerWrapper) aLayer];

    protected void SetProperty_Data(TV7_Layer aLayer, int aValue) => FLayerToCoord![(TV7_LayerWrapper) aLayer] = aValue;

    protected void Clear() => FLayerToCoord!.Clear();

    protected int Count() => FLayerToCoord!.Count();

    /// <summary>
    /// Walks this map's own layers, so the destination gains or overwrites only layers present
    /// here; a null aLayerSet copies all of them, otherwise only the layers it contains.
    /// Destination entries for other layers stay.
    /// </summary>
    protected void CopyTo(IPCBDM_SafeLayerToCoord aDest, IPCB_LayerSet? aLayerSet = null)
    {
        IPCB_LayerIterator? iter = LayerIterator();
        while (iter.Next())
        {
            if (aLayerSet == null
                || aLayerSet.Contains(iter.Layer()))
            {
                aDest.SetProperty_Data(iter.Layer(), GetProperty_Data(iter.Layer()));
            }
        }
    }

    /// <summary>
    /// Clearing first leaves the destination holding just the copied layers.
    /// </summary>
    protected void ReplicateTo(IPCBDM_SafeLayerToCoord aDest, IPCB_LayerSet? aLayerSet = null)
    {
        aDest.Clear();
        CopyTo(aDest, aLayerSet);
    }

    protected IPCB_LayerIterator LayerIterator() => FLayerToCoord!.LayerIterator();

    protected IPCB_LayerSet Keys() => FLayerToCoord!.Keys();

    protected TPCBDM_AbstractSafeLayerToCoordAdapter(LayerToCoordWrapper aLayerToCoord) => FLayerToCoord = aLayerToCoord;

    public TPCBDM_AbstractSafeLayerToCoordAdapter()
    {
    }

    int IPCBDM_SafeLayerToCoord.GetProperty_Data(TV7_Layer aLayer) =>
        GetProperty_Data(aLayer);

    void IPCBDM_SafeLayerToCoord.SetProperty_Data(TV7_Layer aLayer, int aValue) => SetProperty_Data(aLayer, aValue);
    void IPCBDM_SafeLayerToCoord.Clear() => Clear();
    int IPCBDM_SafeLayerToCoord.Count() => Count();

    void IPCBDM_SafeLayerToCoord.CopyTo(IPCBDM_SafeLayerToCoord aDest, IPCB_LayerSet? aLayerSet) => CopyTo(aDest, aLayerSet);

    void IPCBDM_SafeLayerToCoord.ReplicateTo(IPCBDM_SafeLayerToCoord aDest,
                                             IPCB_LayerSet aLayerSet) => ReplicateTo(aDest, aLayerSet);

    IPCB_LayerIterator IPCBDM_SafeLayerToCoord.LayerIterator() => LayerIterator();

    IPCB_LayerSet IPCBDM_SafeLayerToCoord.Keys() => Keys();

    /// <summary>
    /// Drops the map reference only; the wrapper itself is not disposed here.
    /// </summary>
    public virtual void Dispose()
    {
        FLayerToCoord = null;
        GC.SuppressFinalize(this);
    }

}
