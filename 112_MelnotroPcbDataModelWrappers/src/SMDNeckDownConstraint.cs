namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SMD Neck Down Constraint Rule
    /// </summary>
    public class SMDNeckDownConstraint :Rule
    {
        /// <summary>
        /// Initialize a new SMDNeckDownConstraint instance
        /// </summary>
        public SMDNeckDownConstraint() : base(false, false)
        {
            // Creation has to run first so that the cast in Implementation finds a value.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new SMD Neckdown rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SMDNeckDownConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            // The native primitive is attached after creation, in the same order as the other
            // constructor.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        /// <summary>
        /// Both flags are ignored and no implementation is created.
        /// </summary>
        protected SMDNeckDownConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        internal static SMDNeckDownConstraint CreateDefault()
        {
            return new SMDNeckDownConstraint(false, false);
        }
    
        private double GetState_Percent()
        {
            return Implementation.GetState_Percent();
        }
    
        private void SetState_Percent(double aValue)
        {
            Implementation.SetState_Percent(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The new implementation is given this wrapper, so native callbacks reach this object.
            this.implementation = NativeImplementationFactory.Instance.CreateSMDNeckDownConstraintImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// Percent is a double passed through unchecked; this wrapper puts no limit on its range.
        /// </summary>
        public double Percent
        {
            get { return GetState_Percent(); }
            set { SetState_Percent(value); }
        }
        /// <summary>
        /// The cast throws if the stored implementation is of another type.
        /// </summary>
        internal new Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation Implementation => (Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation)implementation;
    }
}
