using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SilkToBoardRegion.
    /// </summary>
    /// <typeparam name="TObj">Type of the PCB rule SilkToBoardRegion.</typeparam>
    internal class PcbRuleSilkToBoardRegionComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_Rule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSilkToBoardRegionComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// Fixed kind string for this rule type; no properties beyond those registered by the base
        /// class are compared.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSilkToBoardRegion";
        }
    }
}
