/*
 * Declares the COM vtable interface of a split plane, which extends the pourable-polygon
 * interface. Its members cover nested holes, negative primitives and regions, a main contour, a
 * cached geometric polygon, connectivity marking, and a per-primitive Z-axis clearance geometry
 * cache. Geometry comes back as geometric-polygon interfaces and each bool is one byte. The vtable
 * slot order follows the declaration order, so members must not be reordered.
 */
using System.Runtime.InteropServices;

namespace SplitPlaneObj_intf
{
    /// <summary>
    /// The host's implementation of a split plane.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISplitPlaneImplementation : Polyobj_intf.IPourablePolygonImplementation
    {
        int GetArcApproximation();
        [return: MarshalAs(UnmanagedType.I1)] bool HasNestedHoles();
        /// <summary>
        /// Takes two independent one-byte flags: one for including nested holes and one for
        /// embedded board holes. Both are positional, so swapping them at a call site still
        /// compiles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon CreateGPCPolyRepresentation([MarshalAs(UnmanagedType.I1)] bool argIncludeNestedHoles, [MarshalAs(UnmanagedType.I1)] bool argWithEmbededBoardHoles);
        void FreeNestedHoles();
        void UpdateNestedHoles();
        void FreeNegativePrimitives();
        void GetNestedHoles([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0);
        void MarkConnectedSplitPlaneRegions();
        [return: MarshalAs(UnmanagedType.I1)] bool TestConnectivity([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        /// <summary>
        /// CreateCachedGPCPolygon and DeleteCachedGPCPolygon take no arguments and form a pair.
        /// </summary>
        void CreateCachedGPCPolygon();
        void DeleteCachedGPCPolygon();
        /// <summary>
        /// PushState_WithChildren and PopState_WithChildren form a pair of parameterless calls.
        /// </summary>
        void PushState_WithChildren();
        void PopState_WithChildren();
        void InitAfterCreation();
        /// <summary>
        /// Overloads the parameterless InitAfterCreation with one that takes a data-model
        /// primitive.
        /// </summary>
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        void UpdateNegtiveRegion();
        void ConstructMainContour();
        object CollectAllRelatedVias();
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon GetZAxisClearancePrimGeometry([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        /// <summary>
        /// RemoveZAxisClearancePrimGeometryCache takes one primitive implementation.
        /// ClearZAxisClearancePrimGeometryCache takes a procedure primitive interface instead.
        /// </summary>
        void RemoveZAxisClearancePrimGeometryCache([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        void ClearZAxisClearancePrimGeometryCache([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive arg0);
        void CollectZAxisClearanceSupposedPrimitives([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation arg0);
        /// <summary>
        /// argClearance is an out int, so the callee writes it, and the clearance comes back
        /// alongside a one-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetPrimZAxisClearance([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0, out int argClearance);
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon GetProperty_MainContour();
        void SetProperty_MainContour([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argValue);
        [return: MarshalAs(UnmanagedType.Interface)] PolyRegionObj_intf.IPolyRegionImplementation GetNegativeRegion();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Pourable();
        void SetState_Pourable([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SplitPlane.IPCBDM_SplitPlane GetProperty_DMSplitPlane();
    }
}
