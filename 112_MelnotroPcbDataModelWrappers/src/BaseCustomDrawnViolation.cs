using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Base drawn violation class.
    /// </summary>
    public class BaseCustomDrawnViolation : Violation
    {
        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BaseCustomDrawnViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Passes null for any null argument instead of throwing.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BaseCustomDrawnViolation() : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BaseCustomDrawnViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Creates no implementation; subclasses use it so only their own factory runs.
        /// </summary>
        protected BaseCustomDrawnViolation(bool dummy1, bool dummy2) : base(false, false) { }


        internal static BaseCustomDrawnViolation CreateDefault()
        {
            return new BaseCustomDrawnViolation(false, false);
        }

        /// <summary>
        /// Virtual so subclasses can change how the bounding rect is computed while the
        /// BoundingRect property stays the same.
        /// </summary>
        protected virtual TCoordRectWrapper GetBoundingRect()
        {
            return Implementation.GetBoundingRect();
        }


        protected virtual void SetBoundingRect(TCoordRectWrapper aValue)
        {
            Implementation.SetBoundingRect(aValue);
        }
        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            // Runs only when this is the most derived type, because each subclass overrides
            // CreateImplementation.
            implementation = NativeImplementationFactory.Instance.CreateBaseCustomDrawnViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Exported properties
        /// <summary>
        /// BoundingRect
        /// </summary>
        public TCoordRectWrapper BoundingRect
        {
            get { return GetBoundingRect(); }
            set { SetBoundingRect(value); }
        }

        #endregion

        /// <summary>
        /// The cast fails if a subclass sets implementation to a type that does not derive from
        /// IBaseCustomDrawnViolationImplementation.
        /// </summary>
        internal new BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation Implementation
        {
            get
            {
                return (BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation)implementation;
            }
        }
    }
}
