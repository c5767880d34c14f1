using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for RuleSignalTopValue.
    /// </summary>
    /// <typeparam name="TObj">Type of the PCB rule SignalTopValue.</typeparam>
    internal class PcbRuleSignalTopValueComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_RuleMinSignalTopValue
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSignalTopValueComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// Returns a fixed kind string regardless of the object, so every rule handled here is
        /// reported under the same kind.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSignalTopValue";
        }

        public override void RegisterProperties()
        {
            // Base properties are registered first, then the minimum value is added without a
            // precision converter or custom display string.
            base.RegisterProperties();
            RegisterProperty(PropertyNames.Minimum, obj => obj.GetState_Minimum());
        }
    }
}
