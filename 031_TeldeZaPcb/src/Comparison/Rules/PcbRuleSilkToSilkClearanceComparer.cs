/*
 * Compares silk-to-silk clearance rules: on top of the entries the base rule comparer registers,
 * it adds one Clearance entry whose value is the rule's silk-to-silk clearance coordinate, passed
 * through the parent's size converter and described by a size string built from the same
 * coordinate.
 */
using TeldeZa.Helpers;using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SilkToSilkClearance.
    /// </summary>
    internal class PcbRuleSilkToSilkClearanceComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SilkToSilkClearanceRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSilkToSilkClearanceComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// Returns one fixed kind string for every rule; the argument is not read.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSilkToSilkClearance";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(PropertyNames.Clearance, obj => obj.GetState_SilkToSilkClearance(), converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SilkToSilkClearance()));
        }
    }
}
