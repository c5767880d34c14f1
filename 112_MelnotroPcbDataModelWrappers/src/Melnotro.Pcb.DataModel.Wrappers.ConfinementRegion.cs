/*
 * Wraps a native confinement region: a polygonal shape on one layer, owned by a rule, that can be
 * tested against primitives and moved, mirrored, rotated or copied. Unlike the rule wrappers, it
 * derives from BaseWrapper and has only a parameterless public constructor, so every region starts
 * from the factory and InitAfterCreation rather than from a data-model primitive. Shapes, owners
 * and regions are unwrapped to their Implementation on the way in, and Polyshape and Owner are
 * rewrapped through GetManagedWrapper on the way out. Coordinates and layers cross unchanged.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class ConfinementRegion : BaseWrapper
    {
        // Public constructor
        public ConfinementRegion() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // dummy constructor to save default behavior of compiler
        protected ConfinementRegion(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static ConfinementRegion CreateDefault()
        {
            return new ConfinementRegion(false, false);
        }

        /// <summary>
        /// LastState is an opaque native pointer that the wrapper stores and returns as it is,
        /// without interpreting it.
        /// </summary>
        private IntPtr GetState_LastState()
        {
            return Implementation.GetState_LastState();
        }

        private RT_PCB.TV7_LayerWrapper GetState_Layer()
        {
            return Implementation.GetState_Layer();
        }

        /// <summary>
        /// The owner comes back typed as Rule, so callers that need a specific rule type must cast
        /// it.
        /// </summary>
        private Wrappers.Rule GetState_Owner()
        {
            return GetManagedWrapper<Wrappers.Rule>(Implementation.GetState_Owner());
        }

        private Wrappers.PolygonalShape GetState_Polyshape()
        {
            return GetManagedWrapper<Wrappers.PolygonalShape>(Implementation.GetState_Polyshape());
        }

        private void SetState_LastState(IntPtr aValue)
        {
            Implementation.SetState_LastState(aValue);
        }

        private void SetState_Owner(Wrappers.Rule aValue)
        {
            Implementation.SetState_Owner(aValue?.Implementation);
        }

        private void SetState_Polyshape(Wrappers.PolygonalShape aValue)
        {
            Implementation.SetState_Polyshape(aValue?.Implementation);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateConfinementRegionImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// ContainsPrimitive and OverlappingPrimitive are separate native tests; a null primitive
        /// is passed on as a null native argument.
        /// </summary>
        public bool ContainsPrimitive(Wrappers.Primitive p)
        {
            return Implementation.ContainsPrimitive(p?.Implementation);
        }

        public bool OverlappingPrimitive(Wrappers.Primitive p)
        {
            return Implementation.OverlappingPrimitive(p?.Implementation);
        }

        /// <summary>
        /// Passes the four values unchanged in the order alx, aly, ahx, ahy.
        /// </summary>
        public void SetState_Rectangle(int alx, int aly, int ahx, int ahy)
        {
            Implementation.SetState_Rectangle(alx, aly, ahx, ahy);
        }

        /// <summary>
        /// Sets shape and layer in one call, whereas the Polyshape and Layer properties set them
        /// one at a time.
        /// </summary>
        public void SetState(Wrappers.PolygonalShape aPolyShape, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Implementation.SetState(aPolyShape?.Implementation, aLayer);
        }
        
        /// <summary>
        /// All eight coordinates are ref parameters written by the native call. The caller's values
        /// are also passed in, so C# requires them to be assigned before the call.
        /// </summary>
        public void GetState_MiddleCoords(ref int mlx, ref int mly, ref int mtx, ref int mty, ref int mrx, ref int mry, ref int mbx, ref int mby)
        {
            Implementation.GetState_MiddleCoords(ref mlx, ref mly, ref mtx, ref mty, ref mrx, ref mry, ref mbx, ref mby);
        }

        /// <summary>
        /// Uses the same ref pattern for the four bounding values.
        /// </summary>
        public void GetState_BoundingRectangle(ref int aLx, ref int aLy, ref int aHx, ref int aHy)
        {
            Implementation.GetState_BoundingRectangle(ref aLx, ref aLy, ref aHx, ref aHy);
        }

        public void MoveByXY(int ax, int ay)
        {
            Implementation.MoveByXY(ax, ay);
        }

        public void SetState_Mirror(int axis, RT_PCB.TMirrorOperation mirrorOperation)
        {
            Implementation.SetState_Mirror(axis, mirrorOperation);
        }

        public void SetState_RotateAroundXY(int ax, int ay, double rotationAngle)
        {
            Implementation.SetState_RotateAroundXY(ax, ay, rotationAngle);
        }

        /// <summary>
        /// CopyTo writes into dest and SameAs compares with p; both take the other region's
        /// Implementation, and null becomes a null native argument.
        /// </summary>
        public void CopyTo(Wrappers.ConfinementRegion dest)
        {
            Implementation.CopyTo(dest?.Implementation);
        }

        public bool SameAs(Wrappers.ConfinementRegion p)
        {
            return Implementation.SameAs(p?.Implementation);
        }

        public void FillSegmentsList(Wrappers.Container aSegmentsList)
        {
            Implementation.FillSegmentsList(aSegmentsList?.Implementation);
        }

        /// <summary>
        /// This method is public and also backs the Layer property's setter, so both routes reach
        /// the same native method.
        /// </summary>
        public void SetState_Layer(RT_PCB.TV7_LayerWrapper l)
        {
            Implementation.SetState_Layer(l);
        }

        public void SetState_Default()
        {
            Implementation.SetState_Default();
        }

        public Wrappers.PolygonalShape Polyshape
        {
            get { return GetState_Polyshape(); }
            set { SetState_Polyshape(value); }
        }

        public RT_PCB.TV7_LayerWrapper Layer
        {
            get { return GetState_Layer(); }
            set { SetState_Layer(value); }
        }

        public Wrappers.Rule Owner
        {
            get { return GetState_Owner(); }
            set { SetState_Owner(value); }
        }

        public IntPtr LastState
        {
            get { return GetState_LastState(); }
            set { SetState_LastState(value); }
        }
        
        internal Rule_Confinement_intf.IConfinementRegionImplementation Implementation
        {
            get { return (Rule_Confinement_intf.IConfinementRegionImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
