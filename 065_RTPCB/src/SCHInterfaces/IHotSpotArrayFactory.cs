/*
 * Exposes to COM a factory that creates new hot-spot arrays. It returns hot-spot arrays for the
 * whole document, an object, highlighted hot, line and grid spots, and main hot spots. It also
 * creates a connections array for a given sheet.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B422E1E1-DE59-491D-ABB2-859CF6B942FE")]
    public interface IHotSpotArrayFactory
    {
        /// <summary>
        /// As with the other IUnknown interfaces here, member order fixes the vtable slots that
        /// native clients call, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray CreateHotSpotArray();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray HotSpotArray_WholeDocument();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray HotSpotArray_Object();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray HotSpotArray_HighlightedHotSpots();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray HotSpotArray_HighlightedLineSpots();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray HotSpotArray_HighlightedGridSpots();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHotSpotArray HotSpotArray_MainHotSpots();

        [return: MarshalAs(UnmanagedType.Interface)]
        IConnectionsArray CreateConnectionsArray([In, MarshalAs(UnmanagedType.Interface)] ISheet argSheet);
    }
}
