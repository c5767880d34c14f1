/*
 * Wraps a native entry that pairs a primitive with a layer and a loosely typed primitive interface
 * value. It is the item type that SpecialSpatialWarehouseSafe.AddToDeleteList accepts. Each
 * property forwards to the implementation. Prim converts between the Primitive wrapper and its
 * implementation, Layer is cast as it passes, and PrimIntf travels as a plain object.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SpecialSpatialWarehouseSafeWrapper : ContainedObject
    {
        #region Constructors & Destructors
        /// <summary>
        /// Derives from ContainedObject but chains to its (bool, bool) overload, then creates and
        /// initializes the native entry here.
        /// </summary>
        public SpecialSpatialWarehouseSafeWrapper () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        protected SpecialSpatialWarehouseSafeWrapper (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory and uses the empty protected constructor, so this code creates no
        /// native entry for the result.
        /// </summary>
        internal static new SpecialSpatialWarehouseSafeWrapper CreateDefault ()
        {
            return new SpecialSpatialWarehouseSafeWrapper (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreateSpecialSpatialWarehouseSafeWrapperImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        internal SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation Implementation
        {
            get
            { return (SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        #endregion Query/Modify Methods

        #region Properties
        /// <summary>
        /// Each get calls the native getter again and nothing is cached. Setting Prim and reading
        /// it back returns whatever wrapper GetManagedWrapper maps from the stored implementation.
        /// </summary>
        public Primitive Prim { get { return GetPrim (); } set { SetPrim (value); } }
        public RT_PCB.TV7_LayerWrapper Layer { get { return GetLayer (); } set { SetLayer (value); } }
        /// <summary>
        /// Typed as object, so no cast or check is applied in either direction.
        /// </summary>
        public object PrimIntf { get { return GetPrimIntf (); } set { SetPrimIntf (value); } }

        public Primitive GetPrim ()
        {
            return BaseWrapper.GetManagedWrapper<Primitive> (Implementation.GetPrim ());
        }

        /// <summary>
        /// A null wrapper becomes a null implementation through the null-conditional access.
        /// </summary>
        public void SetPrim (Primitive value)
        {
            Implementation.SetPrim (value?.Implementation);
        }

        /// <summary>
        /// The layer value is cast on the way out and forwarded as given on the way in.
        /// </summary>
        public RT_PCB.TV7_LayerWrapper GetLayer ()
        {
            return (RT_PCB.TV7_LayerWrapper) Implementation.GetLayer ();
        }

        public void SetLayer (RT_PCB.TV7_LayerWrapper value)
        {
            Implementation.SetLayer (value);
        }

        public object GetPrimIntf ()
        {
            return Implementation.GetPrimIntf ();
        }

        public void SetPrimIntf (object value)
        {
            Implementation.SetPrimIntf (value);
        }
        #endregion Properties

        #region Methods
        #endregion Methods
    }
}
