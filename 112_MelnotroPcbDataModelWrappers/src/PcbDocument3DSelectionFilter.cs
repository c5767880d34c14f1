/*
 * Wraps a native 3D document selection filter. The public constructor builds the native object
 * through CreateImplementation, links it back to this wrapper and then initializes it. Inherited
 * filter members reach that same object through the base class casts.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PcbDocument3DSelectionFilter : PcbDocumentSelectionFilter
    {
        #region Constructors & Destructors
        /// <summary>
        /// Chains to the protected base constructor, whose body is empty. The native object is
        /// therefore created once, here, and PcbDocumentSelectionFilter's public constructor does
        /// not run.
        /// </summary>
        public PcbDocument3DSelectionFilter () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        protected PcbDocument3DSelectionFilter (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory. The instance comes from the empty protected constructor, so no
        /// native object is created or initialized for it by this code.
        /// </summary>
        internal static new PcbDocument3DSelectionFilter CreateDefault ()
        {
            return new PcbDocument3DSelectionFilter (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreatePcbDocument3DSelectionFilterImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        /// <summary>
        /// The stored object must also pass PcbSelectionFilter's cast, because inherited members
        /// such as IsSelectionAllowed read the same field through their own Implementation.
        /// </summary>
        internal TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation Implementation
        {
            get
            { return (TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        #endregion Query/Modify Methods
    }
}
