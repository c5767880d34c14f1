/*
 * Wraps a native falling-edge flight-time rule implementation as a Rule subclass with one double
 * property, MaximumFlightTime. That property is forwarded through a private getter and setter to
 * Implementation. The constructors create the implementation before initialising it, because
 * Implementation only casts the field that CreateImplementation fills, while the protected
 * constructor used by CreateDefault skips both steps.
 */
using Rule_FlightTimeFallingEdge_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RuleFlightTime_FallingEdge : Rule
    {
        public RuleFlightTime_FallingEdge() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RuleFlightTime_FallingEdge(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected RuleFlightTime_FallingEdge(bool dummy1, bool dummy2) : base(false, false) { }

        internal static RuleFlightTime_FallingEdge CreateDefault()
        {
            return new RuleFlightTime_FallingEdge(false, false);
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
            this.implementation = NativeImplementationFactory.Instance.CreateRuleFlightTime_FallingEdgeImplementation(System.IntPtr.Zero);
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
        
        internal IRuleFlightTime_FallingEdgeImplementation Implementation => (IRuleFlightTime_FallingEdgeImplementation)this.implementation;
    }
}
