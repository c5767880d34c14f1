using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Custom drawn violation with a centre location and a circle radius.
    /// </summary>
    public class CenteredCustomDrawnViolation : BaseCustomDrawnViolation
    {
        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public CenteredCustomDrawnViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false) 
        {
            InvokeCreateImplementation();
            // This base passes dummy flags upward, so only this level's implementation is created.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public CenteredCustomDrawnViolation() : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public CenteredCustomDrawnViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Creates no implementation; used by CreateDefault and by the violation subclasses.
        /// </summary>
        protected CenteredCustomDrawnViolation(bool dummy1, bool dummy2) : base(false, false) { }


        internal static CenteredCustomDrawnViolation CreateDefault()
        {
            return new CenteredCustomDrawnViolation(false, false);
        }


        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            implementation = NativeImplementationFactory.Instance.CreateCenteredCustomDrawnViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        /// <summary>
        /// These accessors are protected so subclasses can read and write the circle without going
        /// through the public property.
        /// </summary>
        protected int GetProperty_CircleRadius()
        {
            return Implementation.GetProperty_CircleRadius();
        }

        protected TCoordPointWrapper GetProperty_Location()
        {
            return Implementation.GetProperty_Location();
        }

        /// <summary>
        /// The radius is an int with no range check here; zero or negative values are passed
        /// through.
        /// </summary>
        protected void SetProperty_CircleRadius(int aValue)
        {
            Implementation.SetProperty_CircleRadius(aValue);
        }

        protected void SetProperty_Location(TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Location(aValue);
        }
        #region Exported properties
        /// <summary>
        /// Location
        /// </summary>
        public TCoordPointWrapper Location
        {
            get { return GetProperty_Location(); }
            set { SetProperty_Location(value); }
        }


        /// <summary>
        /// Circle radius.
        /// </summary>
        public int CircleRadius
        {
            get { return GetProperty_CircleRadius(); }
            set { SetProperty_CircleRadius(value); }
        }

        #endregion

        /// <summary>
        /// The typed view comes from the BaseCustomDrawViolation_intf namespace, the same one as
        /// the base class's interface.
        /// </summary>
        internal new BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation Implementation
        {
            get
            {
                // Subclasses' implementations must also implement this interface, or every
                // Location and CircleRadius access throws InvalidCastException.
                return (BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation)implementation;
            }
        }
    }
}
