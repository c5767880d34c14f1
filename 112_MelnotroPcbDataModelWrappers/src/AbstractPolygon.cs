/*
 * Wraps a native abstract polygon implementation in a managed Group subclass and forwards its
 * properties and methods to it. The public constructors first create the native object through the
 * factory and link it back to this wrapper. They then initialize it, either with no argument or
 * from a data-model primitive. The protected constructor skips both steps. Wrapper arguments are
 * unwrapped to their implementations before forwarding, and the shape result is turned back into a
 * PolygonalShape wrapper, so callers work only with managed types.
 */
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.AbstractPolygon;
using PCBDataModel.Interfaces.PolygonalShape;
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    using RT_PCB;
    using PolyObjDefs;

    public class AbstractPolygon : Group
    {
        public AbstractPolygon() : base(false, false)
        {
            // Creation has to come first: the Implementation property only casts the
            // implementation field, which CreateImplementation assigns, so InitAfterCreation needs
            // that field already set.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public AbstractPolygon(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            // Same two-step sequence, but the native side is initialized from an existing
            // data-model primitive instead of with no argument.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Both flags are ignored and no implementation is created here; the implementation field
        /// stays as the base constructor left it.
        /// </summary>
        protected AbstractPolygon(bool dummy1, bool dummy2) : base(false, false) { }

        internal static AbstractPolygon CreateDefault()
        {
            // Goes through the flag constructor, so the returned instance has no native
            // implementation created or initialized by this call.
            return new AbstractPolygon(false, false);
        }

        private double GetProperty_AreaSize() { return Implementation.GetProperty_AreaSize(); }
        private void SetProperty_AreaSize(double aValue) { Implementation.SetProperty_AreaSize(aValue); }
        private bool GetProperty_Editing() { return Implementation.GetProperty_Editing(); }
        private void SetProperty_Editing(bool aValue) { Implementation.SetProperty_Editing(aValue); }
        private TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode() { return Implementation.GetProperty_GraphicallyEditMode(); }
        private void SetProperty_GraphicallyEditMode(TPolygonGraphicallyEditMode aValue) { Implementation.SetProperty_GraphicallyEditMode(aValue); }
        private TPolygonModificationMode GetProperty_ModificationMode() { return Implementation.GetProperty_ModificationMode(); }
        private void SetProperty_ModificationMode(TPolygonModificationMode aValue) { Implementation.SetProperty_ModificationMode(aValue); }
        private bool GetProperty_DrawTrackOutline() { return Implementation.GetProperty_DrawTrackOutline(); }
        /// <summary>
        /// The native result is cast to IBaseImplementation and handed to GetManagedWrapper, so
        /// Shape yields a PolygonalShape wrapper rather than the raw implementation.
        /// </summary>
        private PolygonalShape GetProperty_Shape() { return GetManagedWrapper<PolygonalShape>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_Shape()); }
        private IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon() { return Implementation.GetProperty_DMAbstractPolygon(); }
        private double GetProperty_Area() { return Implementation.GetProperty_Area(); }
        private void SetProperty_Area(double aValue) { Implementation.SetProperty_Area(aValue); }
        private bool GetProperty_FAreaValidDirect() { return Implementation.GetProperty_FAreaValidDirect(); }
        private void SetProperty_FAreaValidDirect(bool value) { Implementation.SetProperty_FAreaValidDirect(value); }

        /// <summary>
        /// Requests a new abstract polygon implementation from the native factory with IntPtr.Zero,
        /// stores it in the implementation field, and registers this wrapper on it through
        /// SetManagedWrapper before returning it.
        /// </summary>
        override protected BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateAbstractPolygonImplementation(IntPtr.Zero);
            ((BaseImplementation_intf.IBaseImplementation)implementation).SetManagedWrapper(this);
            return (BaseImplementation_intf.IBaseImplementation)this.implementation;
        }

        virtual protected bool GetDrawTrackOutline() { return Implementation.GetDrawTrackOutline();  }
        virtual public int GetBorderWidth() { return Implementation.GetBorderWidth();  }
        public void PolyShapeSetState_Default() { Implementation.PolyShapeSetState_Default(); }
        public bool PolyShapePointInPolygon(int hitX, int hitY) { return Implementation.PolyShapePointInPolygon(hitX, hitY); }
        public void PolyShapeGetState_BoundingRectangle(ref int aLx, ref int aLy, ref int aHx, ref int aHy)
        { Implementation.PolyShapeGetState_BoundingRectangle(ref aLx, ref aLy, ref aHx, ref aHy); }
        public bool GetState_HitTestOutline(int hitX, int hitY) { return Implementation.GetState_HitTestOutline(hitX, hitY); }
        public IntPtr ReplicateArcSegment(TPolySegment aSegment) { return Implementation.ReplicateArcSegment(aSegment); }
        public IntPtr ReplicateLineSegment(TPolySegment aSegment, TPolySegment nextSegment)
        { return Implementation.ReplicateLineSegment(aSegment, nextSegment); }
        virtual public bool GetState_HitPrimitive(Primitive aPrimitive)
        { return Implementation.GetState_HitPrimitive(aPrimitive?.Implementation); }
        public bool GetState_PrimitiveCompletelyInside(Primitive aPrimitive)
        { return Implementation.GetState_PrimitiveCompletelyInside(aPrimitive?.Implementation); }
        public void MoveVerticesByXY(int ax, int ay) { Implementation.MoveVerticesByXY(ax, ay); }
        virtual public void RepositionPrimitiveInSpatialTree(Primitive p)
        { Implementation.RepositionPrimitiveInSpatialTree(p?.Implementation); }
        public void UpdateShape(Primitive aPrimitive, PolygonalShape aShape)
        { Implementation.UpdateShape(aPrimitive?.Implementation, aShape?.Implementation); }
        public void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations(bool aFreePrimitives = false)
        { Implementation.RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations(aFreePrimitives); }
        public void FillSegmentsList(Container aSegmentsList) { Implementation.FillSegmentsList(aSegmentsList?.Implementation); }
        virtual public bool AcceptsLayer(TV7_LayerWrapper aLayer) { return Implementation.AcceptsLayer(aLayer); }
        public void SaveModificationMode() { Implementation.SaveModificationMode();  }
        public void RestoreModificationMode() { Implementation.RestoreModificationMode(); }
        public IPCBDM_AbstractPolygon DMAbstractPolygon { get => GetProperty_DMAbstractPolygon(); }
        public double AreaSize { get => GetProperty_AreaSize(); set => SetProperty_AreaSize(value); }
        public bool DrawTrackOutline { get => GetProperty_DrawTrackOutline(); }
        public bool Editing { get => GetProperty_Editing(); set => SetProperty_Editing(value); }
        public PolygonalShape Shape { get => GetProperty_Shape(); }
        public double Area { get => GetProperty_Area(); set => SetProperty_Area(value); }
        /// <summary>
        /// AreaValid reads and writes through the FAreaValidDirect forwards, separate from the Area
        /// and AreaSize accessors.
        /// </summary>
        public bool AreaValid { get => GetProperty_FAreaValidDirect(); set => SetProperty_FAreaValidDirect(value); }
        public TPolygonGraphicallyEditMode GraphicallyEditMode
        {
            get => GetProperty_GraphicallyEditMode();
            set => SetProperty_GraphicallyEditMode(value);
        }
        public TPolygonModificationMode ModificationMode
        {
            get => GetProperty_ModificationMode();
            set => SetProperty_ModificationMode(value);
        }

        /// <summary>
        /// Casts the shared implementation field on every access; a field holding another type
        /// throws InvalidCastException, and a null field makes the forwarded call throw
        /// NullReferenceException.
        /// </summary>
        internal Polyobj_intf.IAbstractPolygonImplementation Implementation => (Polyobj_intf.IAbstractPolygonImplementation)implementation;
    }
}
