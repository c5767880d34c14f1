/*
 * Compares SMD neck-down rules by adding one NeckDown entry, the rule's percent value, to the
 * entries the base rule comparer registers.
 */
using TeldeZa.Helpers;using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SMDNeckDown.
    /// </summary>
    internal class PcbRuleSmdNeckDownComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SMDNeckDownConstraint
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSmdNeckDownComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleSMDNeckDown";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The percent goes through the parent's percent converter for comparison, while its
            // metadata is the same number formatted by MathHelper.ToStringInvariant rather than as
            // a size string, unlike the distance and clearance entries.
            RegisterProperty(PropertyNames.NeckDown, obj => obj.GetState_Percent(), converter: Parent.PercentConverter, getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_Percent()));
        }
    }
}
