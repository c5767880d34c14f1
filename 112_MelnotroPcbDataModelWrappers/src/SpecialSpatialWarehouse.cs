/*
 * Wraps a native spatial warehouse keyed by primitive handle and layer. Its registration and
 * lookup methods take the primitive as a raw nint rather than a Primitive wrapper and pass it
 * through unconverted with the layer. Containers and the underlying warehouse object are mapped
 * back to managed wrappers. The custom bounding rectangle slot is exchanged as a raw nint.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SpecialSpatialWarehouse : BaseWrapper
    {
        #region Constructors & Destructors
        public SpecialSpatialWarehouse () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        protected SpecialSpatialWarehouse (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        internal static new SpecialSpatialWarehouse CreateDefault ()
        {
            return new SpecialSpatialWarehouse (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreateSpecialSpatialWarehouseImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        internal SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation Implementation
        {
            get
            { return (SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        /// <summary>
        /// Returns a managed wrapper for a container produced by the native warehouse. This wrapper
        /// keeps no reference to it.
        /// </summary>
        public Container CreateContainer ()
        {
            return BaseWrapper.GetManagedWrapper<Container> (Implementation.CreateContainer ());
        }

        /// <summary>
        /// prim is a raw handle passed on unchanged, so no Primitive wrapper is involved in the
        /// lookup.
        /// </summary>
        public Container GetContainer (nint prim, RT_PCB.TV7_LayerWrapper layer)
        {
            return BaseWrapper.GetManagedWrapper<Container> (Implementation.GetContainer (prim, layer));
        }
        #endregion Query/Modify Methods

        #region Properties
        /// <summary>
        /// The property and its getter are both public. Each call goes through GetManagedWrapper on
        /// the native warehouse object.
        /// </summary>
        public LayerToObjectWrapper Warehouse { get { return GetProperty_FWarehouseDirect (); } }
        /// <summary>
        /// Exchanges a raw nint with the implementation. The wrapper stores nothing and applies no
        /// check to the value.
        /// </summary>
        public nint OnGetState_CustomBoundingRectangle { get { return GetProperty_FOnGetState_CustomBoundingRectangleDirect (); } set { SetProperty_FOnGetState_CustomBoundingRectangleDirect (value); } }

        public LayerToObjectWrapper GetProperty_FWarehouseDirect ()
        {
            return BaseWrapper.GetManagedWrapper<LayerToObjectWrapper> (Implementation.GetProperty_FWarehouseDirect ());
        }

        public nint GetProperty_FOnGetState_CustomBoundingRectangleDirect ()
        {
            return (nint) Implementation.GetProperty_FOnGetState_CustomBoundingRectangleDirect ();
        }

        public void SetProperty_FOnGetState_CustomBoundingRectangleDirect (nint value)
        {
            Implementation.SetProperty_FOnGetState_CustomBoundingRectangleDirect (value);
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Virtual, so a subclass can override it. SpecialSpatialWarehouseSafe instead adds
        /// Primitive overloads, which leaves this nint version callable alongside them.
        /// </summary>
        public virtual void RegisterWithWarehouse (nint prim, RT_PCB.TV7_LayerWrapper layer)
        {
            Implementation.RegisterWithWarehouse (prim, layer);
        }

        /// <summary>
        /// Takes the same handle-and-layer pair as RegisterWithWarehouse and forwards both
        /// unchanged.
        /// </summary>
        public virtual void CancelWarehouseRegistration (nint prim, RT_PCB.TV7_LayerWrapper layer)
        {
            Implementation.CancelWarehouseRegistration (prim, layer);
        }
        #endregion Methods
    }
}
