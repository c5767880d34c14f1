/*
 * Declares COM helpers for Basic.TV7_Layer values. They convert layers to and from full and short
 * display strings, classify a layer as electrical, mid, mechanical, signal or internal plane, pick
 * a layer from a partition while skipping unavailable ones, map an index to a mechanical layer,
 * and return layer iterators. Strings cross the boundary as BSTRs and booleans as single bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0E8E1613-961F-41A7-A33E-99EA3EC7367B")]
    public interface IPCB_LayerUtils
    {
        /// <summary>
        /// BStr marshaling allocates the string with the COM allocator, and the interop layer
        /// converts it and frees it on return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string AsString(Basic.TV7_Layer argL);

        Basic.TV7_Layer FromString([MarshalAs(UnmanagedType.BStr)] string argS);

        [return: MarshalAs(UnmanagedType.BStr)]
        string AsShortDisplayString(Basic.TV7_Layer argL);

        Basic.TV7_Layer FromShortDisplayString([MarshalAs(UnmanagedType.BStr)] string argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalLayer(Basic.TV7_Layer argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMidLayer(Basic.TV7_Layer argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMechanicalLayer(Basic.TV7_Layer argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSignalLayer(Basic.TV7_Layer argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInternalPlaneLayer(Basic.TV7_Layer argL);

        /// <summary>
        /// The unavailable layers are passed as an IPCB_LayerSet, so a caller builds that set
        /// before asking for a free layer in the chosen partition.
        /// </summary>
        Basic.TV7_Layer FirstLayerInRange(TLayerPartition argLayerType, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argUnAvaiableLayers);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerListIterator LayerIterator_PossibleLayers();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerListIterator LayerIterator_PossibleSummer09Layers();

        /// <summary>
        /// The index is unsigned, so negative values cannot be passed from C#.
        /// </summary>
        Basic.TV7_Layer MechanicalLayer(uint argI);
    }
}
