using System;
using PCBDataModel.Interfaces.SafeLayerToObject;

namespace Melnotro.Pcb;

/// <summary>
/// A data-model object's per-layer objects (a pad's or via's split planes) as managed wrappers:
/// the host's layer-to-object map with the converters between a wrapper and the object the map
/// holds.
/// </summary>
public class TPCBDMSafeLayerToObjectWrapper<T> where T : class
{
    private readonly IPCBDM_SafeLayerToObject FLayerToObject;
    private readonly Func<T, object> FToInterface;
    private readonly Func<object, T> FFromInterface;

    public TPCBDMSafeLayerToObjectWrapper(IPCBDM_SafeLayerToObject aLayerToObject, Func<T, object> aToInterface, Func<object, T> aFromInterface)
    {
        FLayerToObject = aLayerToObject;
        FToInterface = aToInterface;
        FFromInterface = aFromInterface;
    }

    /// <summary>
    /// The number of layers that hold an object.
    /// </summary>
    public int Count() => FLayerToObject.Count();

    public void Clear() => FLayerToObject.Clear();
}
