/*
 * Manages the named layer sets of a board. Sets are created from explicit layers, from the visible
 * layers or without arguments, found by name or index, renamed, updated, removed, made current and
 * applied. Whole collections can also be imported and exported. Layers are given either as a
 * TV6_LayerSet struct with a TV6_Layer, or as an IPCB_LayerSet object with a TV7_Layer, and
 * several operations come in both forms. Sets can also be converted to and from a layer string.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using GraphicalViewConfigurationInterface;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_BoardLayerSetManager2 (IPCB_BoardLayerSetManager2.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardLayerSetManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardLayerSet GetState_LayerSetByName([In] string argSetName);

        int GetState_Count();

        /// <summary>
        /// The V6 layer set struct is passed by reference, so native code receives its address
        /// rather than a copy. Both flags travel as one-byte booleans.
        /// </summary>
        int NewLayerSet([In] string argSetName, [In] ref TV6_LayerSet argLayers, [In] TV6_Layer argActive, [In, MarshalAs(UnmanagedType.I1)] bool argLocked, [In, MarshalAs(UnmanagedType.I1)] bool argCurrent, [In] int argPosition );

        /// <summary>
        /// Same as NewLayerSet, but takes a layer set object and a TV7_Layer active layer.
        /// </summary>
        int NewLayerSetV7([In] string argSetName, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers, [In] Basic.TV7_Layer argActive, [In, MarshalAs(UnmanagedType.I1)] bool argLocked, [In, MarshalAs(UnmanagedType.I1)] bool argCurrent, [In] int argPosition );

        /// <summary>
        /// The argument order differs from NewLayerSet: the active layer comes before the layer
        /// struct, and argFromBot comes last.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateLayerSet([In] string argSetName, [In] TV6_Layer argActive, [In] ref TV6_LayerSet argLayers, [In, MarshalAs(UnmanagedType.I1)] bool argFromBot );

        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateLayerSetV7([In] string argSetName, [In] Basic.TV7_Layer argActive, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers, [In, MarshalAs(UnmanagedType.I1)] bool argFromBot );

        int MakeCurrent([In] int argPos);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardLayerSet GetState_LayerSetByIndex([In] int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowDefaultSets();

        void SetState_ShowDefaultSets([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetCurrentLayerSetId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllLayers_Contain(Basic.TV7_Layer argLayer);

        /// <summary>
        /// The three UpdateLayerSet_IPCB_BoardLayerSetManager2 overloads share a name, but on an
        /// IUnknown interface each one takes its own slot in declaration order. Reordering them
        /// changes which native method a call reaches. This overload takes only the set name and
        /// argFromBot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateLayerSet_IPCB_BoardLayerSetManager2([In, MarshalAs(UnmanagedType.BStr)] string argSetName, [In, MarshalAs(UnmanagedType.I1)] bool argFromBot );

        /// <summary>
        /// This overload also takes argNewSetName, alongside the V7 active layer and the layer set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateLayerSet_IPCB_BoardLayerSetManager2([In, MarshalAs(UnmanagedType.BStr)] string argSetName, [In, MarshalAs(UnmanagedType.BStr)] string argNewSetName, [In] TV7_Layer argActive, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers, [In, MarshalAs(UnmanagedType.I1)] bool argFromBot );

        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateLayerSet_IPCB_BoardLayerSetManager2([In, MarshalAs(UnmanagedType.BStr)] string argSetName, [In] TV7_Layer argActive, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers, [In, MarshalAs(UnmanagedType.I1)] bool argFromBot );

        [return: MarshalAs(UnmanagedType.I1)]
        bool ApplyLayerSet([In, MarshalAs(UnmanagedType.BStr)] string argSetName, [In, MarshalAs(UnmanagedType.I1)] bool argShowError );

        TV7_Layer GetFirstLayerInSet([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveLayerSet([MarshalAs(UnmanagedType.BStr)] string argSetName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckDefaultSetsForDuplicates([In, MarshalAs(UnmanagedType.BStr)] string argSetName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_LayerSets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_LayerSets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ApplyCurrentLayerSet();

        int NewLayerSet_IPCB_BoardLayerSetManager2();

        int NewLayerSetFromVisible();

        void GetLayersFromBoard();

        /// <summary>
        /// Here a layer set is addressed by position rather than by name. Strings without MarshalAs
        /// still marshal as BSTRs, the default for COM interface parameters.
        /// </summary>
        string GetState_LayerSetName(int argPos);

        void SetState_LayerSetName(int argPos, [In] string argValue);

        /// <summary>
        /// Converts a set to its layer string. The reverse, GetLayerSetFromString, returns an
        /// IPCB_LayerSet rather than an IPCB_BoardLayerSet.
        /// </summary>
        string GetLayerStringFromSet([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_BoardLayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetLayerSetFromString([In] string argLayersStr);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetState_DefaultLayerSets(int argIndex);
    }
}
