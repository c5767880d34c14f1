/*
 * Wraps the native set of selected PCB primitives. Every member forwards to the implementation.
 * Wrappers are converted to their Implementation on the way in, and native objects are mapped back
 * through BaseWrapper.GetManagedWrapper on the way out. No selection state is kept in the wrapper,
 * so Count, At, Includes and the state methods read the native set at call time.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SelectedObjects : BaseWrapper
    {
        #region Constructors & Destructors
        /// <summary>
        /// Creates the native set and initializes it with the owner board's implementation. A null
        /// board reaches InitAfterCreation as null.
        /// </summary>
        public SelectedObjects (Primitive aOwnerBoard) :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation (aOwnerBoard?.Implementation);
        }

        /// <summary>
        /// Creates the native set but makes no InitAfterCreation call, unlike the owner-board
        /// overload.
        /// </summary>
        public SelectedObjects () :
            base (false, false)
        {
            InvokeCreateImplementation ();
        }

        protected SelectedObjects (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory. The empty protected constructor runs, so this code creates no
        /// native set for the returned instance.
        /// </summary>
        internal static new SelectedObjects CreateDefault ()
        {
            return new SelectedObjects (false, false);
        }

        /// <summary>
        /// Stores the factory result in the inherited field before linking it back, so
        /// Implementation can cast it as soon as this returns.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreateSelectedObjectsImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        internal TSelectedObjectsClass_intf.ISelectedObjectsImplementation Implementation
        {
            get
            { return (TSelectedObjectsClass_intf.ISelectedObjectsImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        public void Clear ()
        {
            Implementation.Clear ();
        }

        public void BatchClear ()
        {
            Implementation.BatchClear ();
        }

        public void Flush ()
        {
            Implementation.Flush ();
        }

        /// <summary>
        /// SingleObject, Add, Delete and Includes take a Primitive wrapper and pass its
        /// Implementation, or null when the wrapper is null.
        /// </summary>
        public void SingleObject (Primitive p)
        {
            Implementation.SingleObject (p?.Implementation);
        }

        public void Add (Primitive p)
        {
            Implementation.Add (p?.Implementation);
        }

        public void Delete (Primitive p)
        {
            Implementation.Delete (p?.Implementation);
        }

        public bool Includes (Primitive p)
        {
            return (bool) Implementation.Includes (p?.Implementation);
        }

        /// <summary>
        /// SetState hands over the container's implementation, and GetState passes aOutList's
        /// implementation as the output list. The wrapper copies nothing in either direction.
        /// </summary>
        public void SetState (Container aList)
        {
            Implementation.SetState (aList?.Implementation);
        }

        public void GetState (Container aOutList)
        {
            Implementation.GetState (aOutList?.Implementation);
        }

        /// <summary>
        /// The cursor position and view are forwarded unchanged, and the native result is returned
        /// as short.
        /// </summary>
        public short GetState_AppropriateCursor (int cursorX, int cursorY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            return (short) Implementation.GetState_AppropriateCursor (cursorX, cursorY, aPCBView_Graphical);
        }

        public bool EditingHandlesEnabled ()
        {
            return (bool) Implementation.EditingHandlesEnabled ();
        }

        public int Count ()
        {
            return (int) Implementation.Count ();
        }

        /// <summary>
        /// Maps the native primitive at aIndex to its managed wrapper. Count gives the number of
        /// entries, and no bounds check happens here.
        /// </summary>
        public Primitive At (int aIndex)
        {
            return BaseWrapper.GetManagedWrapper<Primitive> (Implementation.At (aIndex));
        }

        /// <summary>
        /// BeginUpdate and EndUpdate only forward. The wrapper keeps no counter, so any pairing or
        /// nesting between them is handled by the implementation.
        /// </summary>
        public void BeginUpdate ()
        {
            Implementation.BeginUpdate ();
        }

        public void EndUpdate ()
        {
            Implementation.EndUpdate ();
        }

        public int GetState_NetsCount ()
        {
            return (int) Implementation.GetState_NetsCount ();
        }

        /// <summary>
        /// The native call fills a local container implementation through its out parameter. That
        /// value is mapped to a Container wrapper before the integer result is returned, so
        /// aSelectedNets is assigned on every return.
        /// </summary>
        public int GetState_SelectedNets (out Container aSelectedNets)
        {
            AbstractContainer_intf.IContainerImplementation aOSelectedNets;
            int __aResult = Implementation.GetState_SelectedNets (out aOSelectedNets);
            aSelectedNets = BaseWrapper.GetManagedWrapper<Container> (aOSelectedNets);
            return __aResult;
        }
        #endregion Query/Modify Methods

        #region FilterDisabled
        /// <summary>
        /// Reads and writes the native flag directly on each access.
        /// </summary>
        public bool FilterDisabled { get { return GetProperty_FilterDisabled (); } set { SetProperty_FilterDisabled (value); } }

        private bool GetProperty_FilterDisabled ()
        {
            return (bool) Implementation.GetProperty_FilterDisabled ();
        }

        private void SetProperty_FilterDisabled (bool aValue)
        {
            Implementation.SetProperty_FilterDisabled (aValue);
        }
        #endregion FilterDisabled
    }
}
