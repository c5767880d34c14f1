using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for RuleSupplyNets.
    /// </summary>
    /// <typeparam name="TObj">Type of the PCB rule RuleSupplyNets.</typeparam>
    internal class PcbRuleSupplyNetsComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_RuleSupplyNets
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSupplyNetsComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// Fixed kind string for supply-net rules.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSupplyNets";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // Voltage is registered without a converter or display string, so it is compared and
            // shown as its raw value.
            RegisterProperty(PropertyNames.Voltage, obj => obj.GetState_Voltage());
        }
    }
}
