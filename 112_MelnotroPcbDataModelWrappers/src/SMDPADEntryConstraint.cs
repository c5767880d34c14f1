/*
 * Wraps a native SMD pad-entry constraint made of four boolean flags that say which ways a route
 * may enter a pad. The public constructors create the native implementation and then initialise
 * it, either without arguments or from an IPCBDM_Primitive. CreateDefault instead returns an
 * instance from the protected constructor, which skips both steps. Each flag property calls a
 * private GetState_ or SetState_ helper that forwards to the typed Implementation. Nothing in this
 * class ties the flags to one another, so any combination can be set.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SMD To Pad Entry Rule
    /// </summary>
    public class SMDPADEntryConstraint :Rule
    {
        /// <summary>
        /// Initialize a new SMDPADEntryConstraint instance
        /// </summary>
        public SMDPADEntryConstraint() : base(false, false)
        {
            // Creation must come first: Implementation only casts the inherited field, and
            // InitAfterCreation on a null field throws NullReferenceException.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new SMD Pad Entry Constraint instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SMDPADEntryConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SMDPADEntryConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// The protected constructor does nothing beyond the base call, so the instance returned
        /// here has no implementation created by this class.
        /// </summary>
        internal static SMDPADEntryConstraint CreateDefault()
        {
            return new SMDPADEntryConstraint(false, false);
        }
    
        /// <summary>
        /// These eight helpers pass values through one-to-one. The four public flag properties
        /// below are their only callers.
        /// </summary>
        private bool GetState_Can_AnyAngle()
        {
            return Implementation.GetState_Can_AnyAngle();
        }
    
        private bool GetState_Can_Corner()
        {
            return Implementation.GetState_Can_Corner();
        }
    
        private bool GetState_Can_IgnoreFirstCorner()
        {
            return Implementation.GetState_Can_IgnoreFirstCorner();
        }
    
        private bool GetState_Can_Side()
        {
            return Implementation.GetState_Can_Side();
        }
    
        private void SetState_Can_AnyAngle(bool aValue)
        {
            Implementation.SetState_Can_AnyAngle(aValue);
        }
    
        private void SetState_Can_Corner(bool aValue)
        {
            Implementation.SetState_Can_Corner(aValue);
        }
    
        private void SetState_Can_IgnoreFirstCorner(bool aValue)
        {
            Implementation.SetState_Can_IgnoreFirstCorner(aValue);
        }
    
        private void SetState_Can_Side(bool aValue)
        {
            Implementation.SetState_Can_Side(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Stores the factory result in the inherited field and registers this wrapper with it
            // before returning the same object, which the typed Implementation property then
            // casts.
            this.implementation = NativeImplementationFactory.Instance.CreateSMDPADEntryConstraintImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        public bool Can_Side
        {
            get { return GetState_Can_Side(); }
            set { SetState_Can_Side(value); }
        }
    
        public bool Can_Corner
        {
            get { return GetState_Can_Corner(); }
            set { SetState_Can_Corner(value); }
        }
    
        public bool Can_AnyAngle
        {
            get { return GetState_Can_AnyAngle(); }
            set { SetState_Can_AnyAngle(value); }
        }
    
        public bool Can_IgnoreFirstCorner
        {
            get { return GetState_Can_IgnoreFirstCorner(); }
            set { SetState_Can_IgnoreFirstCorner(value); }
        }
        /// <summary>
        /// Typed view over the inherited field; it is cast again on every access, and an object of
        /// another type would throw InvalidCastException.
        /// </summary>
        internal new Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation Implementation => (Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation)implementation;
    }
}
