/*
 * Declares the COM contract for a collection of layer pairs, each made of a layer-stack ID and two
 * TV7_Layer values. Pairs are added with AddPair and read back by index through GetItem or
 * GetPair. The collection can also be queried per pair or per single layer.
 */
using System;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Basic;

using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.SafeGenericList;
using PCBDataModel.Interfaces.SafeChangedList;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EFB001DD-0E64-48A6-A588-29D70CBD1DE7")]
public interface IPCBDM_MechanicalLayerPairs : IPCBDM_Object
{
    new nint UID();

    /// <summary>
    /// Replicate returns another collection interface, while CopyTo writes into a collection the
    /// caller already holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_MechanicalLayerPairs Replicate();
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_MechanicalLayerPairs argDestination);
    void Clear();

    int Count();
    int AddPair([MarshalAs(UnmanagedType.BStr)] string argLayerStackID, TV7_Layer argLayer1, TV7_Layer argLayer2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool RemovePair(TV7_Layer argLayer1, TV7_Layer argLayer2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PairDefined(TV7_Layer argLayer1, TV7_Layer argLayer2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerUsed(TV7_Layer argLayer);

    /// <summary>
    /// FlipLayer takes the layer by ref, so the value goes in and can come back changed, separately
    /// from the returned bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FlipLayer(ref TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetProperty_DataModel();
    /// <summary>
    /// GetItem returns its three values through out parameters. The ID arrives as a BSTR that the
    /// marshaller frees after copying.
    /// </summary>
    void GetItem(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argLayerStackID, out TV7_Layer argLayer1, out TV7_Layer argLayer2);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_MechanicalLayerPair GetPair(int argIndex);
}
