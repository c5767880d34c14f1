/*
 * Declares a COM-visible interface for routing data tied to a board primitive: the route body and
 * its triangle and mesh forms, its bounding box, a ray hit test, and the raw surface source stored
 * with a version number. Wrapper get and set pairs link a native and a managed wrapper to one
 * implementation, and DoDispose takes a flag for whether the native wrapper is destroyed as well.
 * Because the interface is early-bound through IUnknown, the order of its members is the vtable
 * slot order that native callers depend on.
 */
using System;
using System.Runtime.InteropServices;

using BaseImplementation_intf;
using Datalib0_intf;
using StdTypesArray_intf;

namespace AdditionalBoardRoutingInformation_intf
{
    /// <summary>
    /// InterfaceIsIUnknown exposes the members only as vtable slots with no IDispatch, so adding,
    /// removing or reordering a member shifts every later slot and must be matched on the native
    /// side.
    /// </summary>
    [ComVisible(true)]
    [Guid("3dc46b55-40c1-54f4-8673-0a54650f6ff3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdditionalBoardRoutingInformationImplementation : IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
    
        void SetNativeWrapper(
            IntPtr argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
    
        void SetManagedWrapper(
            [In] [MarshalAs(UnmanagedType.Interface)] object argValue
        );
    
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper
        );
    
        void InitAfterCreation(
            [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        api3DR.IBody Get_RouteBody();
        api3DR.TVector3D Get_RouteBodyBoxMax();
        api3DR.TVector3D Get_RouteBodyBoxMin();
        [return: MarshalAs(UnmanagedType.Interface)]
        object Get_RouteBodyMesh();
        [return: MarshalAs(UnmanagedType.Interface)]
        api3DR.ITriBody Get_RouteBodyTris();
        [return: MarshalAs(UnmanagedType.Interface)]
        api3DR.ICore Get_RouteCore();
    
        api3DR.TVector3D RouteBodyBoxSize();
    
        /// <summary>
        /// The ray is passed as six separate floats, origin first and then direction. The bool
        /// result crosses as one byte (I1). argHitResult and argFaceIdx are ref, so the caller
        /// supplies the storage that the callee may fill.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RouteBodyHitTest(
            float argRayOriginX,
            float argRayOriginY,
            float argRayOriginZ,
            float argRayDirX,
            float argRayDirY,
            float argRayDirZ,
            ref RT_Mesh3D.TMeshHitInfo argHitResult,
            ref int argFaceIdx
        );
        /// <summary>
        /// argType and argC3DVersion are ref and argShapesCache is out, so one call returns the
        /// surface data together with its type flag, version and shapes cache.
        /// RouteBody_SetSurfaceSource below takes the same four items as inputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INativeMemory RouteBody_GetSurfaceSource(
            [MarshalAs(UnmanagedType.I1)] ref bool argType,
            ref uint argC3DVersion,
            [MarshalAs(UnmanagedType.Interface)] out INativeMemory argShapesCache
        );
    
        void RouteBody_SetSurfaceSource(
            [In] [MarshalAs(UnmanagedType.Interface)] INativeMemory argData,
            [In] [MarshalAs(UnmanagedType.I1)] bool argType,
            [In] uint argC3DVersion,
            [In] [MarshalAs(UnmanagedType.Interface)] INativeMemory argShapesCache
        );
    
        double RouteEvalDeltaRotation(
            [In]  api3DR.TVectorUV argFromUV,
                  int argFromFaceIdx,
            [In]  api3DR.TVectorUV argtUV,
                  int argtFaceIdx
        );
    
        void ChangeSubstrate(
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SketchesGridManager SketchesGridOptions(
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        INativeMemory GetProperty_FRouteSourceDataDirect();
    
        uint GetProperty_FC3DVersionDirect();
    
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FInValidateRouteDataDirect();
    
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FTemporaryParam_IsOrthographicProjectionDirect();
    
        void SetProperty_FTemporaryParam_IsOrthographicProjectionDirect(
            [In] [MarshalAs(UnmanagedType.I1)] bool argValue
        );
    }
}
