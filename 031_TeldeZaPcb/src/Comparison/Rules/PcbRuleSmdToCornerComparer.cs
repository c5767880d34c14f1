/*
 * Compares SMD-to-corner rules by adding one Distance entry, the rule's distance coordinate, to
 * the entries the base rule comparer registers.
 */
using TeldeZa.Helpers;using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SMDToCorner.
    /// </summary>
    internal class PcbRuleSmdToCornerComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SMDToCornerConstraint
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSmdToCornerComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleSMDToCorner";
        }

        /// <summary>
        /// Calling the base first registers its entries ahead of the Distance entry.
        /// </summary>
        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The compared value passes through the parent's size converter, and the metadata is
            // the size string DiffHelper builds from the same coordinate.
            RegisterProperty(PropertyNames.Distance, obj => obj.GetState_Distance(), converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Distance()));
        }
    }
}
