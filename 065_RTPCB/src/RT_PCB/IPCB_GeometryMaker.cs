/*
 * Declares a COM interface that builds geometry items from a primitive and holds a layer map and a
 * material map through paired get and set calls.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("8867550E-1092-40BE-81D4-968B8BD51C37")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryMaker {
        #region		methods
        /// <summary>
        /// Returns an IPCB_GeometryItems collection for the given primitive, passed with [In] as an
        /// interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GeometryItems BuildGeometry([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerMap GetState_LayerMap();
        /// <summary>
        /// Setters take the map as an interface pointer, matching the getters' marshaled return
        /// type.
        /// </summary>
        void SetState_LayerMap([MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerMap argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerMaterialMap GetState_MaterialMap();
        void SetState_MaterialMap([MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerMaterialMap argValue);
        #endregion		methods
    }
}
