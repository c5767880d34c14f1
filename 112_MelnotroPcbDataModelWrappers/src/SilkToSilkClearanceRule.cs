/*
 * Wraps a native silkscreen-to-silkscreen clearance rule holding one integer clearance. The
 * constructors create the native implementation first and then initialise it, either without
 * arguments or from an IPCBDM_Primitive. The SilkToSilkClearance property reads and writes through
 * private helpers to the typed Implementation, so each get returns the value currently held there.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SilkScreen Clearance Rule
    /// </summary>
    public class SilkToSilkClearanceRule :Rule
    {
        /// <summary>
        /// Initialize a new SilkToSilkClearanceRule instance
        /// </summary>
        public SilkToSilkClearanceRule() : base(false, false)
        {
            // The implementation field must exist before the next line, because Implementation
            // only casts it.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new <see cref="SilkToSilkClearanceRule" />  instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SilkToSilkClearanceRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SilkToSilkClearanceRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// Built through the protected constructor, so no native implementation is created or
        /// initialised by this class for this instance.
        /// </summary>
        internal static SilkToSilkClearanceRule CreateDefault()
        {
            return new SilkToSilkClearanceRule(false, false);
        }
    
        private int GetState_SilkToSilkClearance()
        {
            return Implementation.GetState_SilkToSilkClearance();
        }
    
        private void SetState_SilkToSilkClearance(int aValue)
        {
            Implementation.SetState_SilkToSilkClearance(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Stores the object in the inherited field, then registers this wrapper with it. The
            // typed Implementation property relies on the field set here.
            this.implementation = NativeImplementationFactory.Instance.CreateSilkToSilkClearanceRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// No range or sign check is made here before the value is forwarded.
        /// </summary>
        public int SilkToSilkClearance
        {
            get { return GetState_SilkToSilkClearance(); }
            set { SetState_SilkToSilkClearance(value); }
        }
        internal new Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation Implementation => (Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation)implementation;
    }
}
