/*
 * Defines three COM-visible, IUnknown-based interfaces: a flat iterator extending
 * IPCBDM_AbstractIterator, and two callback interfaces whose single method takes an
 * IPCBDM_ClientMapper and returns a bool. The iterator receives those callbacks through
 * SetFreePrimitiveCallback and SetCustomPrimitiveCallback, so a managed object implementing them
 * can be called across the COM boundary.
 */
using System;

using System.Runtime.InteropServices;

using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using RT_PCB;
using PCBDataModel.Interfaces;

namespace PCBDataModel.Interfaces.Iterators
{
    [Guid("570526D7-E958-4B96-A958-638A871F50BF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_FlatIterator : IPCBDM_AbstractIterator
    {
        /// <summary>
        /// Base members are redeclared with new because COM interop puts only members declared on
        /// this interface into its vtable. Declaration order fixes slot order, so moving a line
        /// changes which native slot each call reaches.
        /// </summary>
        new void FilterLayers([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
        new void FilterObject([In] TObjectSet argPrimitiveIdSet);
        new void FilterAllLayers();
        new void FilterAll();
        new void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ClientDataHandler First();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ClientDataHandler Next();
        new void AssignTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_AbstractIterator argIterator);
        new void FilterMethod(TIterationMethod argMethod);
        new void SetFreePrimitiveCallback([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_IsFreePrimitiveCallback argCallback);
        /// <summary>
        /// This is the only member here declared without new. Its bool crosses as a single byte
        /// through I1.
        /// </summary>
        void SetEnablePolygonsOnInternalLayers([MarshalAs(UnmanagedType.I1)] bool argEnabled);
        new void SetCustomPrimitiveCallback([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_IsCustomPrimitiveCallback argCallback);
    }

    [Guid("05FD6113-0617-41B0-B30E-B0E38791B411")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_IsCustomPrimitiveCallback
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveAcceptable([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPrim);
    }

    [Guid("D0E174C9-B8F2-4662-9E68-0E753F2D4B75")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_IsFreePrimitiveCallback
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPrim);
    }
}
