using System;
using System.Runtime.InteropServices;
using Basic;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.SafeGenericList;
using RT_PCB;

namespace PCBDataModel.Interfaces.LayerObj;

/// <summary>
/// Layer pair list exposed to COM by IUnknown only, so callers bind through the vtable and member
/// order must stay fixed.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3CB90F2F-AE54-4614-955F-E7DCDF2C5557")]
public interface IPCBDM_LayerPairList : IPCBDM_Object
{
    // BELGENERATEDSTART Segment:4305-f58242

    nint UID();

    /// <summary>
    /// Returns the backing data model object as a plain interface so late-bound clients can recast
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetProperty_DataModel();

    // Get reference to the list. Caller can manage items in the list as they wish, no copy is made
    // More LayerPairs can be added by calling the Add method of the list
    // Destroying the layer pair list will also destroy the listed layer pairs
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SafeGenericListAdapter AsList();

    // Add LayerPair to list
    int Add([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair argItem);

    // Retrieve a certain Layer-Pair.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_DrillLayerPair GetState_LayerPairByPair(TV7_Layer argLowLayer, TV7_Layer argHighLayer, TDrillLayerPairType argDrillLayerPairType);

    // Retrieve the index of a certain Layer-Pair.
    // Returns -1 if the pair is not found in this list.
    int GetState_LayerPairIndex(TV7_Layer argLowLayer, TV7_Layer argHighLayer, TDrillLayerPairType argDrillLayerPairType);

    /// <summary>
    /// Resets the list to its default state; existing pair references held by callers may no longer
    /// be listed afterwards.
    /// </summary>
    void SetState_Default();

    /// <summary>
    /// Sets the list length directly rather than adding or removing pairs one by one.
    /// </summary>
    void SetLength(int argValue);

    /// <summary>
    /// Disposes every listed pair, so references taken from AsList or GetState_LayerPairByPair must
    /// not be used after this call.
    /// </summary>
    void DisposeAllLayerPairs();

    // BELGENERATEDEND Segment:4305-f58242
}
