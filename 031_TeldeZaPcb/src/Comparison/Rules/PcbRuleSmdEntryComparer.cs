using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SMDPADEntry.
    /// </summary>
    /// <typeparam name="TObj">Type of the PCB rule SMDPADEntry.</typeparam>
    internal class PcbRuleSmdEntryComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SMDPADEntryConstraint
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSmdEntryComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// Fixed kind string for pad entry rules.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSMDPADEntry";
        }

        public override void RegisterProperties()
        {
            // The three entry options are plain flags registered under literal names rather than
            // nameof, so these names must be kept in step by hand.
            base.RegisterProperties();            RegisterProperty("AnyAngle", obj => obj.GetState_Can_AnyAngle());
            RegisterProperty("Corner", obj => obj.GetState_Can_Corner());
            RegisterProperty("Side", obj => obj.GetState_Can_Side());
        }
    }
}
