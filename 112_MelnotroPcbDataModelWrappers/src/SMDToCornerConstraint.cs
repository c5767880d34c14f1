namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SMD To Corner Constraint Rule
    /// </summary>
    public class SMDToCornerConstraint :Rule
    {
        /// <summary>
        /// Initialize a new SMDToCornerConstraint instance
        /// </summary>
        public SMDToCornerConstraint() : base(false, false)
        {
            // Creation must come first, since Implementation only casts the field that creation
            // assigns.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new SMD To Corner constraint rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SMDToCornerConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            // The native primitive is bound after the implementation has been created.
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        /// <summary>
        /// Both flags are ignored and this constructor leaves the object without an implementation.
        /// </summary>
        protected SMDToCornerConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        internal static SMDToCornerConstraint CreateDefault()
        {
            return new SMDToCornerConstraint(false, false);
        }
    
        private int GetState_Distance()
        {
            return Implementation.GetState_Distance();
        }
    
        private void SetState_Distance(int aValue)
        {
            Implementation.SetState_Distance(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The wrapper is registered so the native implementation can refer back to it.
            this.implementation = NativeImplementationFactory.Instance.CreateSMDToCornerConstraintImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// Distance is an integer passed through unchanged; no sign or range check is made in this
        /// wrapper.
        /// </summary>
        public int Distance
        {
            get { return GetState_Distance(); }
            set { SetState_Distance(value); }
        }
        /// <summary>
        /// The cast throws if the field holds another implementation type.
        /// </summary>
        internal new Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation Implementation => (Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation)implementation;
    }
}
