using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb;

/// <summary>
/// A managed per-layer coordinate map handed to the host's data model as its own layer-to-coord
/// map for the length of a call (a via's stack sizes copied out).
/// </summary>
public sealed class TPCBDM_SafeLayerToCoordAdapter : TPCBDM_AbstractSafeLayerToCoordAdapter
{
    public TPCBDM_SafeLayerToCoordAdapter(LayerToCoordWrapper aLayerToCoord) : base(aLayerToCoord)
    {
    }
}
