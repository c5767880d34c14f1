/*
 * Declares COM maps for layers. ILayersMap maps one layer to another and can be hashed, copied,
 * and exported to or imported from a string. IMechanicalLayerKindMap exposes its pairs as a size
 * plus indexed items, along with a hash and a copy.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

[ComVisible(true), Guid("A3C87687-0E1D-4B1B-94E3-B293A3CB0AFB"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILayersMap
{
    int GetHash();

    [return: MarshalAs(UnmanagedType.Interface)]
    ILayersMap Replicate();

    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerExists(TV7_Layer argLayer);

    /// <summary>
    /// The first argument is the key layer and the second is the layer it maps to. GetState_Layer
    /// reads back the mapped value for a key.
    /// </summary>
    void SetState_Layer(TV7_Layer argLayer, TV7_Layer argValue);

    TV7_Layer GetState_Layer(TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportMapToString();

    void ImportMapFromString([MarshalAs(UnmanagedType.BStr)] string argValue);
}

[ComVisible(true), Guid("60EDE29B-A749-4537-8705-C0D6318B5DEB"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMechanicalLayerKindMap
{
    object GetMap();

    uint GetHash();

    [return: MarshalAs(UnmanagedType.Interface)]
    IMechanicalLayerKindMap Replicate();

    /// <summary>
    /// The pairs are read by passing an index from 0 to MapSize() - 1 to GetMapPairItem.
    /// </summary>
    int MapSize();

    TMechanicalLayerToKindItem GetMapPairItem(int argIndex);
}
