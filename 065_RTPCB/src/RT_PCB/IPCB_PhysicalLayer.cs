/*
 * Declares two COM interfaces, based on IUnknown, through which managed code calls a native
 * physical-layer object. They cover reading and renaming the layer, its used-by-primitives flag,
 * its V6 and V7 layer IDs, its owning layer stack and its display name in a chosen mode.
 * IPCB_PhysicalLayer2 repeats every member of the first interface in the same order and then
 * appends the resistivity and additive-layer accessors.
 */
using System;
using System.Runtime.InteropServices;

using Basic;

namespace RT_PCB
{
    /// <summary>
    /// Methods of an IUnknown-based interface are bound by their position in the native method
    /// table, so the declaration order here must not change.
    /// </summary>
    [ComVisible(true), Guid("802F9B9C-136D-49DF-A716-3C6F1BDEC9BC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PhysicalLayer : IPCB_LayerObject
    {
        System.IntPtr I_ObjectAddress();
        string GetState_LayerName();
        /// <summary>
        /// I1 marshals the flag as a single byte instead of the default four-byte Windows BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsedByPrims();
        void SetState_LayerName(string argName);
        void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)]bool argValue);
        TV7_Layer V7_LayerID();
        TV6_Layer V6_LayerID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackBase LayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);
    }

    [ComVisible(true), Guid("66C2D918-E939-49BF-A147-3F897410B5E2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PhysicalLayer2 : IPCB_LayerObject
    {
        System.IntPtr I_ObjectAddress();
        string GetState_LayerName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsedByPrims();
        void SetState_LayerName(string argName);
        void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)]bool argValue);
        TV7_Layer V7_LayerID();
        TV6_Layer V6_LayerID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackBase LayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);
        /// <summary>
        /// These four accessors come after the shared members, so the earlier slots keep the same
        /// positions as in IPCB_PhysicalLayer.
        /// </summary>
        double GetElectricalResistivity();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsAdditiveLayer();
        void SetElectricalResistivity([In] double argValue);
        void SetIsAdditiveLayer([In] [MarshalAs(UnmanagedType.I1)]bool argValue);
    }
}
