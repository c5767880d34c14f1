/*
 * Declares a COM-visible contract, extending IBaseImplementation, for reading and setting a
 * confinement region's state (layer, owner rule, polygonal shape, a raw pointer), testing it
 * against primitives, transforming it, and copying or comparing it. Every interface-typed argument
 * or return crosses the boundary as a COM interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_Confinement_intf {
    /// <summary>
    /// The Guid fixes this interface's COM identity, and as an IUnknown-based interface its slots
    /// follow declaration order after the base interface's, so reordering or inserting members
    /// breaks callers built against the current layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("39960b49-f3c4-5edc-88cd-3396acd76794")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConfinementRegionImplementation : BaseImplementation_intf.IBaseImplementation {
        /// <summary>
        /// IntPtr values pass through unmarshaled as pointer-sized integers.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The I1 attribute sends the flag as a single byte rather than the default VARIANT_BOOL;
        /// the booleans returned below use the same one-byte form.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        IntPtr GetState_LastState();
        RT_PCB.TV7_LayerWrapper GetState_Layer();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rule_Abstract_intf.IRuleImplementation GetState_Owner();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetState_Polyshape();
        void SetState_LastState([In] IntPtr argValue);
        void SetState_Owner([In][MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argValue);
        void SetState_Polyshape([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool OverlappingPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void SetState_Rectangle(int arglx, int argly, int arghx, int arghy);
        void SetState([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argPolyShape, RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Results come back through ref parameters, so C# callers must pass initialized variables.
        /// </summary>
        void GetState_MiddleCoords(ref int argmlx, ref int argmly, ref int argmtx, ref int argmty, ref int argmrx, ref int argmry, ref int argmbx, ref int argmby);
        void GetState_BoundingRectangle(ref int arglx, ref int argly, ref int arghx, ref int arghy);
        void MoveByXY(int argx, int argy);
        void SetState_Mirror(int argxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        /// <summary>
        /// The destination is another region reached through this same interface.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IConfinementRegionImplementation argDest);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In][MarshalAs(UnmanagedType.Interface)] IConfinementRegionImplementation argP);
        void FillSegmentsList([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
        void SetState_Layer(RT_PCB.TV7_LayerWrapper argL);
        void SetState_Default();
    }
}
