/*
 * Declares COM interfaces, all IUnknown-based with fixed GUIDs, through which PCB view features
 * are reached: 3D camera and scene fitting, geometry building with layer and material maps,
 * callbacks for node ids and 2D colors, access to a proxied inner view, section clipping tests,
 * and geometry for graphical objects. Without IDispatch, calls bind only by vtable slot, so each
 * interface's method order must match the native side exactly.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;
using RT_PCB;

namespace GraphicalInterface
{
    // IPCBView_3DRouted
    // ComInterfaceType: InterfaceIsIUnknown

    [Guid("B4BD96B5-2F7D-4E31-8F80-E85BACA5EF62")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBView_3DRouted
    {
        /// <summary>
        /// The camera comes back as eye, look-at and up vectors, each split into three float out
        /// parameters, so one call returns all nine values.
        /// </summary>
        void GetState_CurrentCamera(out float argEyeX, out float argEyeY, out float argEyeZ, out float argAtX, out float argAtY, out float argAtZ, out float argUpX, out float argUpY, out float argUpZ);
        /// <summary>
        /// MarshalAs I1 sends the bool as a single byte rather than the default four-byte Win32
        /// BOOL, so the native side must read one byte.
        /// </summary>
        void FitScene(float argViewDirX, float argViewDirY, float argViewDirZ, float argWorldUpX, float argWorldUpY, float argWorldUpZ, [MarshalAs(UnmanagedType.I1)] bool argAnimated);
        /// <summary>
        /// This member must stay in place: every declaration here holds a vtable slot, and removing
        /// it would shift StartPlacementEditor into the wrong slot.
        /// </summary>
        void DoNotUse_StartEditor_2();
        /// <summary>
        /// The primitive crosses as a COM interface pointer, marked In so it travels only toward
        /// the callee.
        /// </summary>
        void StartPlacementEditor([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argNewObject);
    }

    // IPCBView_Adv3D
    // ComInterfaceType: InterfaceIsIUnknown

    [Guid("898B572C-988E-4904-B793-0C2E999E91E9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBView_Adv3D
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryItem GetPrimitiveGeometry(uint argUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryMaker GetGeometryMaker();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryMakerLayerMap GetLayerMap();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryMakerMaterialMap GetMaterialMap();
        void SyncViewStateToCamera();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDynamicEditing();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryItem BuildGeometry([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void SetState_ShowDesignViews([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowDesignViews();
        /// <summary>
        /// The timeout is unsigned milliseconds, so negative values cannot be passed.
        /// </summary>
        void WaitUntilMeshingFinished(uint argTimeOutMs);
    }

    // IPCBView_Graphite_Callbacks
    // ComInterfaceType: InterfaceIsIUnknown

    [Guid("56415567-7926-4858-8DD4-4B32BBB6EB12")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBView_Graphite_Callbacks
    {
        /// <summary>
        /// Ref lets the callee read the id it is given and write a replacement back.
        /// </summary>
        void OnAssignNodeItemId([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argNodeItemPrimitive, ref uint argNodeItemId);
        /// <summary>
        /// The four byte outs each carry a value from 0 to 255, and the one-byte bool says whether
        /// this color applies.
        /// </summary>
        void OnAssignGeometryColor2D([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argGeometryPrimitive, out byte argR, out byte argG, out byte argB, out byte argOpacity, [MarshalAs(UnmanagedType.I1)] out bool argUseThisColor);
    }

    // IPCBView_Proxy
    // ComInterfaceType: InterfaceIsIUnknown

    [Guid("02E19208-A70D-4E8D-B342-9A8C88DE2EA1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBView_Proxy
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBView GetInternalView();
        /// <summary>
        /// The Guid is passed by value and marked In, so nothing is written back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsGUIDInternally([In] Guid argGuid);
    }

    // IPCBView_SectionView
    // ComInterfaceType: InterfaceIsIUnknown

    [Guid("7FE685E2-1D08-4D06-8228-70D8D65CFC9C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBView_SectionView
    {
        /// <summary>
        /// The 3D point is passed by value and marked In, so the callee cannot change the caller's
        /// copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointClipped([In] TCoordPoint3D argPoint);
    }

    // IPCB_GeometryMaker_ForGraphicalObjects
    // ComInterfaceType: InterfaceIsIUnknown

    [Guid("9BC834B1-E17C-43FE-874E-918E6D0537C6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryMaker_ForGraphicalObjects
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryItem BuildGraphicalObjectGeometry([In, MarshalAs(UnmanagedType.Interface)] IAdapter_GraphicalObject argGraphicalObject);
    }
}
