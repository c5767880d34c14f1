/*
 * Wraps a native routing-topology rule in a managed Rule subclass whose only setting is the
 * Topology value. The public constructors first create the native implementation and then
 * initialise it, either with no arguments or from an existing IPCBDM_Primitive.
 * CreateImplementation obtains that object from NativeImplementationFactory and links it back to
 * this wrapper. Every later read or write goes through the typed Implementation property, which
 * casts the inherited implementation field.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the Topology Routing Constraint Rule
    /// </summary>
    public class RoutingTopologyRule :Rule
    {
        /// <summary>
        /// Initialize a new RoutingTopologyRule instance
        /// </summary>
        public RoutingTopologyRule() : base(false, false)
        {
            // The implementation field must be filled before the next line runs. Implementation
            // only casts that field, and calling InitAfterCreation on a null field would throw
            // NullReferenceException.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new Routing Topology rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public RoutingTopologyRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected RoutingTopologyRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// Builds the instance through the protected constructor, so neither step of the public
        /// constructors runs and this class creates no native implementation for it.
        /// </summary>
        internal static RoutingTopologyRule CreateDefault()
        {
            return new RoutingTopologyRule(false, false);
        }
    
        private RT_PCB.TNetTopology GetState_Topology()
        {
            return Implementation.GetState_Topology();
        }
    
        private void SetState_Topology(RT_PCB.TNetTopology aValue)
        {
            Implementation.SetState_Topology(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateRoutingTopologyRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        public RT_PCB.TNetTopology Topology
        {
            get { return GetState_Topology(); }
            set { SetState_Topology(value); }
        }
        internal new Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation Implementation => (Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation)implementation;
    }
}
