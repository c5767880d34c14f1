/*
 * Compares silk-to-solder-mask clearance rules by adding two entries to those of the base rule
 * comparer: the exposed-copper flag, compared as read with no converter or metadata, and a
 * Clearance entry built from the silk-to-mask gap.
 */
using TeldeZa.Helpers;using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SilkToSolderMaskClearance.
    /// </summary>
    internal class PcbRuleSilkToSolderMaskClearanceComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SilkToSolderMaskClearanceRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSilkToSolderMaskClearanceComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleSilkToSolderMaskClearance";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(PropertyNames.ClearanceToExposedCopper, obj => obj.GetState_IsClearanceToExposedCopper());
            // The gap coordinate is read twice, once as the compared value passed through the
            // parent's size converter and once to build its size-string metadata.
            RegisterProperty(PropertyNames.Clearance, obj => obj.GetState_SilkToMaskGap(), converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SilkToMaskGap()));
        }
    }
}
