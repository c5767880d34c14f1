/*
 * Wraps a native supply-nets rule whose only state is a Voltage held as a double. The constructors
 * create the native implementation first and then initialise it, either without arguments or from
 * an IPCBDM_Primitive. Voltage reads and writes go straight through the typed Implementation, so
 * each get returns the value held there at that moment.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the Supply Nets Rule
    /// </summary>
    public class RuleSupplyNets :Rule
    {
        /// <summary>
        /// Initialize a new RuleSupplyNets instance
        /// </summary>
        public RuleSupplyNets() : base(false, false)
        {
            // Must come before InitAfterCreation, because Implementation casts the field that
            // creation fills, and a null field there would throw.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new SupplyNets rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public RuleSupplyNets(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected RuleSupplyNets(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        internal static RuleSupplyNets CreateDefault()
        {
            return new RuleSupplyNets(false, false);
        }
    
        private double GetState_Voltage()
        {
            return Implementation.GetState_Voltage();
        }
    
        private void SetState_Voltage(double aValue)
        {
            Implementation.SetState_Voltage(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateRuleSupplyNetsImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// No range or sign check is made here; any double, including NaN or a negative value, is
        /// passed to the implementation.
        /// </summary>
        public double Voltage
        {
            get { return GetState_Voltage(); }
            set { SetState_Voltage(value); }
        }
        internal new Rule_SupplyNets_intf.IRuleSupplyNetsImplementation Implementation => (Rule_SupplyNets_intf.IRuleSupplyNetsImplementation)implementation;
    }
}
