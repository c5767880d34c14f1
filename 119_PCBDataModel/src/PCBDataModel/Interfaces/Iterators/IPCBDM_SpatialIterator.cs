/*
 * Declares a COM-visible spatial iterator that extends IPCBDM_AbstractIterator. It redeclares the
 * shared filter, reset and First/Next members, then adds a group-processing flag with getter and
 * setter and an area filter.
 */
using System;

using System.Runtime.InteropServices;

using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using RT_PCB;

namespace PCBDataModel.Interfaces.Iterators
{
    [Guid("2F828560-B8D9-433D-8E4A-4768C25FB871")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SpatialIterator : IPCBDM_AbstractIterator
    {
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
        /// <summary>
        /// The getter and the setter both use one-byte I1 bool marshalling, so the flag is the same
        /// size in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProcessGroups();
        void SetProcessGroups([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Takes two corner points as four Int32 values passed by value, with no marshalling
        /// attribute.
        /// </summary>
        void FilterArea(Int32 argX1, Int32 argY1, Int32 argX2, Int32 argY2);
        new void SetCustomPrimitiveCallback([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_IsCustomPrimitiveCallback argCallback);
    }
}
