/*
 * Declares a COM interface for managing a board's collection of named layer sets. It covers lookup
 * by name or index, count, creation, update and removal, making a set current or applying it,
 * import and export, and conversion between a set and a string form. Creation and update come in
 * two forms: TV6 versions take a TV6_LayerSet struct by reference, and V7 versions take an
 * IPCB_LayerSet interface with a TV7_Layer active layer. Because the interface is IUnknown-based,
 * its method order is the vtable layout the native object must match. Inserting, removing or
 * reordering a declaration shifts every later slot.
 */
using System.Runtime.InteropServices;
using Basic;
using GraphicalViewConfigurationInterface;
using PCBInterfaces;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("7268A42F-034E-4D12-B8FE-408E1B7E07F6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardLayerSetManager2 : RT_PCB.IPCB_BoardLayerSetManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_BoardLayerSet GetState_LayerSetByName([In] string argSetName);

        new int GetState_Count();

        /// <summary>
        /// argLayers is passed by reference, so the native code reads the TV6_LayerSet through a
        /// pointer instead of receiving a copy. The V7 form below replaces the struct with an
        /// IPCB_LayerSet interface pointer.
        /// </summary>
        new int NewLayerSet(
            [In] string argSetName,
            [In] ref TV6_LayerSet argLayers,
            [In] TV6_Layer argActive,
            [In, MarshalAs(UnmanagedType.I1)] bool argLocked,
            [In, MarshalAs(UnmanagedType.I1)] bool argCurrent,
            [In] int argPosition
        );

        new int NewLayerSetV7(
            [In] string argSetName,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers,
            [In] Basic.TV7_Layer argActive,
            [In, MarshalAs(UnmanagedType.I1)] bool argLocked,
            [In, MarshalAs(UnmanagedType.I1)] bool argCurrent,
            [In] int argPosition
        );

        [return: MarshalAs(UnmanagedType.I1)]
        new bool UpdateLayerSet(
            [In] string argSetName,
            [In] TV6_Layer argActive,
            [In] ref TV6_LayerSet argLayers,
            [In, MarshalAs(UnmanagedType.I1)] bool argFromBot
        );

        [return: MarshalAs(UnmanagedType.I1)]
        new bool UpdateLayerSetV7(
            [In] string argSetName,
            [In] Basic.TV7_Layer argActive,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers,
            [In, MarshalAs(UnmanagedType.I1)] bool argFromBot
        );

        new int MakeCurrent([In] int argPos);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_BoardLayerSet GetState_LayerSetByIndex([In] int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowDefaultSets();

        new void SetState_ShowDefaultSets([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new int GetCurrentLayerSetId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllLayers_Contain(Basic.TV7_Layer argLayer);

        /// <summary>
        /// Three overloads share this name, and each still occupies its own vtable slot in the
        /// order declared. The managed caller picks one by argument list: name and view direction
        /// only; name plus a new name with active layer and layers; or name with active layer and
        /// layers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool UpdateLayerSet_IPCB_BoardLayerSetManager2(
            [In, MarshalAs(UnmanagedType.BStr)] string argSetName,
            [In, MarshalAs(UnmanagedType.I1)] bool argFromBot
        );

        [return: MarshalAs(UnmanagedType.I1)]
        new bool UpdateLayerSet_IPCB_BoardLayerSetManager2(
            [In, MarshalAs(UnmanagedType.BStr)] string argSetName,
            [In, MarshalAs(UnmanagedType.BStr)] string argNewSetName,
            [In] TV7_Layer argActive,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers,
            [In, MarshalAs(UnmanagedType.I1)] bool argFromBot
        );

        [return: MarshalAs(UnmanagedType.I1)]
        new bool UpdateLayerSet_IPCB_BoardLayerSetManager2(
            [In, MarshalAs(UnmanagedType.BStr)] string argSetName,
            [In] TV7_Layer argActive,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers,
            [In, MarshalAs(UnmanagedType.I1)] bool argFromBot
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool ApplyLayerSet(
            [In, MarshalAs(UnmanagedType.BStr)] string argSetName,
            [In, MarshalAs(UnmanagedType.I1)] bool argShowError
        );

        TV7_Layer GetFirstLayerInSet([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool RemoveLayerSet([MarshalAs(UnmanagedType.BStr)] string argSetName);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool CheckDefaultSetsForDuplicates([In, MarshalAs(UnmanagedType.BStr)] string argSetName);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Import_LayerSets();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_LayerSets();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ApplyCurrentLayerSet();

        new int NewLayerSet_IPCB_BoardLayerSetManager2();

        new int NewLayerSetFromVisible();

        new void GetLayersFromBoard();

        /// <summary>
        /// String parameters and results without MarshalAs fall back to the COM interface default,
        /// BSTR, the same as the members that spell BStr out.
        /// </summary>
        new string GetState_LayerSetName(int argPos);

        new void SetState_LayerSetName(int argPos, [In] string argValue);

        /// <summary>
        /// GetLayerStringFromSet and GetLayerSetFromString convert between a layer set and a string
        /// form. The first takes a whole IPCB_BoardLayerSet, while the second returns only an
        /// IPCB_LayerSet of layers.
        /// </summary>
        new string GetLayerStringFromSet([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_BoardLayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_LayerSet GetLayerSetFromString([In] string argLayersStr);

        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_LayerSet GetState_DefaultLayerSets(int argIndex);
    }
}
