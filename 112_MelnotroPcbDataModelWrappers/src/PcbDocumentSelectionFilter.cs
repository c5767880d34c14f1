/*
 * Wraps a native document selection filter. The public constructor asks the factory for the native
 * object, which CreateImplementation stores and links back to this wrapper, and then initializes
 * it. The selection members inherited from PcbSelectionFilter act on that object.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PcbDocumentSelectionFilter : PcbSelectionFilter
    {
        #region Constructors & Destructors
        /// <summary>
        /// Skips PcbSelectionFilter's public constructor by chaining to its empty (bool, bool)
        /// overload, so only this class's native object is created.
        /// </summary>
        public PcbDocumentSelectionFilter () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        protected PcbDocumentSelectionFilter (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory and runs the empty protected constructor, so no native object is
        /// created for the returned instance here.
        /// </summary>
        internal static new PcbDocumentSelectionFilter CreateDefault ()
        {
            return new PcbDocumentSelectionFilter (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreatePcbDocumentSelectionFilterImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        /// <summary>
        /// Inherited members cast the same field to the base filter interface, so the factory
        /// object has to satisfy both casts.
        /// </summary>
        internal TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation Implementation
        {
            get
            { return (TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        #endregion Query/Modify Methods
    }
}
