/*
 * Wraps a native library selection filter. Creation runs factory, then back link, then
 * InitAfterCreation, all in the public constructor. Filtering queries and settings come from the
 * PcbSelectionFilter base acting on that object.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PcbLibrarySelectionFilter : PcbSelectionFilter
    {
        #region Constructors & Destructors
        /// <summary>
        /// Chains to the base's empty (bool, bool) overload, so the native library filter is
        /// created and initialized only here.
        /// </summary>
        public PcbLibrarySelectionFilter () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        protected PcbLibrarySelectionFilter (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory. The empty protected constructor runs, so this code creates no
        /// native object for the result.
        /// </summary>
        internal static new PcbLibrarySelectionFilter CreateDefault ()
        {
            return new PcbLibrarySelectionFilter (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreatePcbLibrarySelectionFilterImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        /// <summary>
        /// The object is also read through PcbSelectionFilter's cast by inherited members, so it
        /// must fit both interfaces.
        /// </summary>
        internal TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation Implementation
        {
            get
            { return (TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        #endregion Query/Modify Methods
    }
}
