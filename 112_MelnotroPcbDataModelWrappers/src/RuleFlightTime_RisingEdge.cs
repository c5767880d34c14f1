/*
 * Wraps a native rising-edge flight-time rule implementation as a Rule subclass with one double
 * property, MaximumFlightTime, forwarded through a private getter and setter to Implementation. It
 * mirrors the falling-edge class except for its factory method and implementation interface. The
 * constructors create the implementation before initialising it, and the protected constructor
 * used by CreateDefault does neither.
 */
using Rule_FlightTimeRisingEdge_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RuleFlightTime_RisingEdge : Rule
    {
        public RuleFlightTime_RisingEdge() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RuleFlightTime_RisingEdge(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected RuleFlightTime_RisingEdge(bool dummy1, bool dummy2) : base(false, false) { }

        internal static RuleFlightTime_RisingEdge CreateDefault()
        {
            return new RuleFlightTime_RisingEdge(false, false);
        }

        private double GetState_MaximumFlightTime()
        {
            return this.Implementation.GetState_MaximumFlightTime();
        }
        
        private void SetState_MaximumFlightTime(double aValue)
        {
            this.Implementation.SetState_MaximumFlightTime(aValue);
        }

        /// <summary>
        /// Assigns the field before returning, since the constructors reach InitAfterCreation
        /// through Implementation, which reads that field.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateRuleFlightTime_RisingEdgeImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The value is passed through unchanged, with no unit conversion or range check in the
        /// wrapper.
        /// </summary>
        public double MaximumFlightTime
        {
            get => this.GetState_MaximumFlightTime();
            set => this.SetState_MaximumFlightTime(value);
        }
        
        internal IRuleFlightTime_RisingEdgeImplementation Implementation => (IRuleFlightTime_RisingEdgeImplementation)this.implementation;
    }
}
