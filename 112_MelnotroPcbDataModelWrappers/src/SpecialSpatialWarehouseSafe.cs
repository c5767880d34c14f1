/*
 * Extends the spatial warehouse wrapper with overloads that accept Primitive wrappers and with a
 * delete list held by the native object. Its own Implementation casts to the safe interface. The
 * inherited nint-based members keep using the base cast, so one native object serves both paths.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SpecialSpatialWarehouseSafe : SpecialSpatialWarehouse
    {
        #region Constructors & Destructors
        /// <summary>
        /// Chains to the base's empty protected constructor, so only this class's native object is
        /// created and initialized.
        /// </summary>
        public SpecialSpatialWarehouseSafe () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        protected SpecialSpatialWarehouseSafe (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        internal static new SpecialSpatialWarehouseSafe CreateDefault ()
        {
            return new SpecialSpatialWarehouseSafe (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreateSpecialSpatialWarehouseSafeImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        /// <summary>
        /// The factory object must satisfy this cast and the base warehouse cast, since inherited
        /// members such as GetContainer use the latter.
        /// </summary>
        internal SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation Implementation
        {
            get
            { return (SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        #endregion Query/Modify Methods

        #region Properties
        #endregion Properties

        #region Methods
        /// <summary>
        /// Overloads, rather than overrides, the virtual nint method. It passes the wrapper's
        /// Implementation, or null, to a separately named native method.
        /// </summary>
        public void RegisterWithWarehouse (Primitive prim)
        {
            Implementation.RegisterWithWarehouse_ISpecialSpatialWarehouseSafeImplementation (prim?.Implementation);
        }

        public void CancelWarehouseRegistration (Primitive prim)
        {
            Implementation.CancelWarehouseRegistration_ISpecialSpatialWarehouseSafeImplementation (prim?.Implementation);
        }
        #endregion Methods

        #region SpecialSpatialWarehouseSafe specific
        /// <summary>
        /// The delete list lives entirely behind Implementation. These three calls forward in
        /// whatever order the caller makes them, with no checks here.
        /// </summary>
        public void ClearDeleteList ()
        {
            Implementation.ClearDeleteList ();
        }

        /// <summary>
        /// Takes a SpecialSpatialWarehouseSafeWrapper, which pairs a primitive with a layer, and
        /// passes its implementation on.
        /// </summary>
        public void AddToDeleteList (SpecialSpatialWarehouseSafeWrapper item)
        {
            Implementation.AddToDeleteList (item?.Implementation);
        }

        public void ProcessDeleteList ()
        {
            Implementation.ProcessDeleteList ();
        }
        #endregion SpecialSpatialWarehouseSafe specific
    }
}
