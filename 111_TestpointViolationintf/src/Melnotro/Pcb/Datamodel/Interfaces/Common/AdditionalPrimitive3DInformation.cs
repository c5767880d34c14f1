/*
 * Declares a triangle of integer coordinates with overlapping views, and a family of COM-visible
 * interfaces that carry 3D placement state for board primitives. I3DDataImplementation holds a
 * face position (face index, U, V and rotation, plus second index, U and V values) and exposes a
 * transform matrix and an orientation vector. The group interface adds subprimitive placement and
 * surface projection, and the comp interface extends the group interface. The track interface
 * manages an indexed point path with a state ID, and the region interface keeps boundary points,
 * each tagged with a face index. Each derived interface restates its base's members in the same
 * order, because a managed IUnknown interface's vtable holds only the members it declares itself.
 */
using System;
using System.Runtime.InteropServices;

using BaseImplementation_intf;

using F3Dutils;

namespace Melnotro.Pcb.Datamodel.Interfaces.Common
{
    /// <summary>
    /// Explicit layout lets the same storage be read either as six ints at offsets 0 to 20 or as
    /// three point values.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct TCoordTriangle
    {
        [FieldOffset( 0)] public int x1;
        [FieldOffset( 4)] public int y1;
        [FieldOffset( 8)] public int x2;
        [FieldOffset(12)] public int y2;
        [FieldOffset(16)] public int x3;
        [FieldOffset(20)] public int y3;
        /// <summary>
        /// Location1, Location2 and Location3 begin at offsets 0, 8 and 16, the same offsets as x1,
        /// x2 and x3. Writing Location2 therefore rewrites the storage that starts at x2. Vertex0
        /// to Vertex2 below are a second set of names for those same three offsets.
        /// </summary>
        [FieldOffset( 0)] public RT_PCB.TCoordPoint Location1;
        [FieldOffset( 8)] public RT_PCB.TCoordPoint Location2;
        [FieldOffset(16)] public RT_PCB.TCoordPoint Location3;
        [FieldOffset( 0)] public RT_PCB.TCoordPoint Vertex0;
        [FieldOffset( 8)] public RT_PCB.TCoordPoint Vertex1;
        [FieldOffset(16)] public RT_PCB.TCoordPoint Vertex2;
    }
}

namespace AdditionalPrimitive3DInformation_intf
{
    /// <summary>
    /// Base contract for per-primitive 3D face state. Its GUID and IUnknown layout fix its identity
    /// and slot order, and every derived interface below copies this slot order at its start.
    /// </summary>
    [ComVisible(true)]
    [Guid("3c8f48ab-e747-59d9-afb6-2e8e0310cfc8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface I3DDataImplementation : IBaseImplementation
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
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argOwner
        );

        /// <summary>
        /// FaceIdx, FaceU, FaceV and FaceRot each have their own getter and setter.
        /// SetState_FacePosition takes the same four quantities in one call. The second values
        /// (FaceIdx2, FaceU2, FaceV2) have no combined setter and no matching rotation.
        /// </summary>
        int GetState_FaceIdx();

        int GetState_FaceIdx2();
        
        double GetState_FaceRot();

        void SetState_FaceIdx([In] int argValue);

        void SetState_FaceIdx2([In] int argValue);

        void SetState_FaceRot([In] double argValue);
        
        int GetState_FaceU();

        int GetState_FaceU2();

        int GetState_FaceV();

        int GetState_FaceV2();

        void SetState_FaceU([In] int argValue);

        void SetState_FaceU2([In] int argValue);

        void SetState_FaceV([In] int argValue);

        void SetState_FaceV2([In] int argValue);

        /// <summary>
        /// The target is typed as the base interface, so a group, track, comp or region object can
        /// be passed in through its base view.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] I3DDataImplementation argDataTo);

        F3Dutils.TMat4 GetFacedTransform();
        
        /// <summary>
        /// The orientation comes back as three separate out doubles, X, Y and Z, rather than as a
        /// vector struct.
        /// </summary>
        void GetOrientationVector(
            out double argX,
            out double argY,
            out double argZ);

        /// <summary>
        /// The face index, U and V are ints while the rotation is a double, so U and V are
        /// whole-number coordinates on the face.
        /// </summary>
        void SetState_FacePosition(
            int argFaceIdx,
            int argU,
            int argV,
            double argRot);
    }    

    /// <summary>
    /// Extends I3DDataImplementation. The members down to SetState_FacePosition restate the base
    /// list in the same order, so this interface's vtable begins with the same slots. The three
    /// members after them are new.
    /// </summary>
    [ComVisible(true)]
    [Guid("95250ae2-eff3-5aab-bf6a-9de463877cb9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface I3DGroupDataImplementation : I3DDataImplementation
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
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argOwner
        );
        
        int GetState_FaceIdx();

        int GetState_FaceIdx2();
        
        double GetState_FaceRot();

        void SetState_FaceIdx([In] int argValue);

        void SetState_FaceIdx2([In] int argValue);

        void SetState_FaceRot([In] double argValue);
        
        int GetState_FaceU();

        int GetState_FaceU2();

        int GetState_FaceV();

        int GetState_FaceV2();

        void SetState_FaceU([In] int argValue);

        void SetState_FaceU2([In] int argValue);

        void SetState_FaceV([In] int argValue);

        void SetState_FaceV2([In] int argValue);
    
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] I3DDataImplementation argDataTo);

        F3Dutils.TMat4 GetFacedTransform();
        
        void GetOrientationVector(
            out double argX,
            out double argY,
            out double argZ);

        void SetState_FacePosition(
            int argFaceIdx,
            int argU,
            int argV,
            double argRot);
    
        /// <summary>
        /// Takes a subprimitive and returns its position as a TCoordPointWrapper, the same point
        /// type used for the track path and region boundary points in this file.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetSubrimitiveLocalPos(
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argPrim
        );

        /// <summary>
        /// Unlike SetState_FacePosition, this takes an explicit TMat4 and a target primitive as
        /// inputs alongside the face index, U, V and rotation. The matrix can be one returned by
        /// GetFacedTransform.
        /// </summary>
        void SetState_SubprimitiveFacePosition(
            [In]  TMat4 argFacedTransform,
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argPrim,
            int argFaceIdx,
            int argU,
            int argV,
            double argRot
        );
    
        /// <summary>
        /// Takes integer X and Y offsets together with a TMat4. The success flag crosses as one
        /// byte, and the resulting vertex and hit face index come back through the two out
        /// parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryProjectPointToSurface(
            [In]  TMat4 argFacedTransform,
            [In] int argXOffset,
            [In] int argYOffset,
            out api3DR.TBodyVertex argVert,
            out int argHitFaceIdx
        );
    }

    /// <summary>
    /// Adds an indexed point path on top of the base face state. The base members are restated
    /// first so that the slot order stays aligned with I3DDataImplementation.
    /// </summary>
    [ComVisible(true)]
    [Guid("fafe9bc3-5751-5612-b097-341d77f4fac6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface I3DTrackDataImplementation : I3DDataImplementation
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
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argOwner
        );
        
        int GetState_FaceIdx();

        int GetState_FaceIdx2();
        
        double GetState_FaceRot();

        void SetState_FaceIdx([In] int argValue);

        void SetState_FaceIdx2([In] int argValue);

        void SetState_FaceRot([In] double argValue);
        
        int GetState_FaceU();

        int GetState_FaceU2();

        int GetState_FaceV();

        int GetState_FaceV2();

        void SetState_FaceU([In] int argValue);

        void SetState_FaceU2([In] int argValue);

        void SetState_FaceV([In] int argValue);

        void SetState_FaceV2([In] int argValue);
    
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] I3DDataImplementation argDataTo);

        F3Dutils.TMat4 GetFacedTransform();
        
        void GetOrientationVector(
            out double argX,
            out double argY,
            out double argZ);

        void SetState_FacePosition(
            int argFaceIdx,
            int argU,
            int argV,
            double argRot);
    
        /// <summary>
        /// The path has an integer state ID with its own bump call, a plain read (Path_StateID) and
        /// a property get and set pair. Path_ChangedNotify is a separate call, so editing the
        /// points and signalling the change are distinct steps for the caller.
        /// </summary>
        void Path_BumpStateID();

        void Path_AddPoint(
            RT_PCB.TCoordPointWrapper argPt
        );

        void Path_ChangedNotify();

        void Path_Clear();

        void Path_DeleteLast();

        /// <summary>
        /// Points are addressed by int index in Path_DeletePoint, Path_GetPoint, Path_InsertPoint
        /// and Path_SetPoint. Path_PointsCount gives the count that those indexes are ranged by.
        /// </summary>
        void Path_DeletePoint(
            int argIdx
        );

        RT_PCB.TCoordPointWrapper Path_First();

        RT_PCB.TCoordPointWrapper Path_GetPoint(
            int argIdx
        );
                            
        void Path_InsertPoint(
            int argIdx,
            RT_PCB.TCoordPointWrapper argPt
        );

        RT_PCB.TCoordPointWrapper Path_Last();

        int Path_PointsCount();

        void Path_SetPoint(
            int argIdx,
            RT_PCB.TCoordPointWrapper argPt
        );

        int Path_StateID();

        int GetProperty_PathStateID();

        void SetProperty_PathStateID([In] int argValue);
    }

    /// <summary>
    /// Declares nothing of its own beyond the group interface. It repeats the whole group list: the
    /// base part first, then GetSubrimitiveLocalPos, SetState_SubprimitiveFacePosition and
    /// TryProjectPointToSurface. This keeps its slots lined up with I3DGroupDataImplementation.
    /// </summary>
    [ComVisible(true)]
    [Guid("ed68d234-70fe-5f8a-88a7-dcc6a18c89d2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface I3DCompDataImplementation : I3DGroupDataImplementation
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
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argOwner
        );
        
        int GetState_FaceIdx();

        int GetState_FaceIdx2();
        
        double GetState_FaceRot();

        void SetState_FaceIdx([In] int argValue);

        void SetState_FaceIdx2([In] int argValue);

        void SetState_FaceRot([In] double argValue);
        
        int GetState_FaceU();

        int GetState_FaceU2();

        int GetState_FaceV();

        int GetState_FaceV2();

        void SetState_FaceU([In] int argValue);

        void SetState_FaceU2([In] int argValue);

        void SetState_FaceV([In] int argValue);

        void SetState_FaceV2([In] int argValue);
    
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] I3DDataImplementation argDataTo);

        F3Dutils.TMat4 GetFacedTransform();
        
        void GetOrientationVector(
            out double argX,
            out double argY,
            out double argZ);

        void SetState_FacePosition(
            int argFaceIdx,
            int argU,
            int argV,
            double argRot);
    
        RT_PCB.TCoordPointWrapper GetSubrimitiveLocalPos(
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argPrim
        );

        void SetState_SubprimitiveFacePosition(
            [In]  TMat4 argFacedTransform,
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argPrim,
            int argFaceIdx,
            int argU,
            int argV,
            double argRot
        );
    
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryProjectPointToSurface(
            [In]  TMat4 argFacedTransform,
            [In] int argXOffset,
            [In] int argYOffset,
            out api3DR.TBodyVertex argVert,
            out int argHitFaceIdx
        );
    }

    /// <summary>
    /// Extends the base face state with a boundary list in which each point is paired with a face
    /// index, both when it is added and when it is read back.
    /// </summary>
    [ComVisible(true)]
    [Guid("f3c30ae2-036f-5d44-ae83-859914a9f73f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface I3DRegionDataImplementation : I3DDataImplementation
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
            [In] [MarshalAs(UnmanagedType.Interface)] IBaseImplementation argOwner
        );
        
        int GetState_FaceIdx();

        int GetState_FaceIdx2();
        
        double GetState_FaceRot();

        void SetState_FaceIdx([In] int argValue);

        void SetState_FaceIdx2([In] int argValue);

        void SetState_FaceRot([In] double argValue);
        
        int GetState_FaceU();

        int GetState_FaceU2();

        int GetState_FaceV();

        int GetState_FaceV2();

        void SetState_FaceU([In] int argValue);

        void SetState_FaceU2([In] int argValue);

        void SetState_FaceV([In] int argValue);

        void SetState_FaceV2([In] int argValue);
    
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] I3DDataImplementation argDataTo);

        F3Dutils.TMat4 GetFacedTransform();
        
        void GetOrientationVector(
            out double argX,
            out double argY,
            out double argZ);

        void SetState_FacePosition(
            int argFaceIdx,
            int argU,
            int argV,
            double argRot);

        /// <summary>
        /// Boundary access offers a count, an indexed read, an append and a clear. Unlike the track
        /// path, it has no insert, delete or set. Boundary_GetPoint returns the point and its face
        /// index through two out parameters.
        /// </summary>
        int Boundary_PointsCount();

        void Boundary_GetPoint(
            int argIdx,
            out RT_PCB.TCoordPointWrapper argPoint,
            out int argFaceIdx
        );

        void Boundary_AddPoint(
            RT_PCB.TCoordPointWrapper argPoint,
            int argFaceIdx
        );

        void Boundary_Clear();
    }
}
