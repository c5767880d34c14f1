/*
 * Compares SMD-to-plane rules; on top of the base rule comparer's entries it registers a Distance
 * entry of the same shape as the SMD-to-corner comparer, but reads the distance from the plane
 * constraint type.
 */
using TeldeZa.Helpers;using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SMDToPlane.
    /// </summary>
    internal class PcbRuleSmdToPlaneComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SMDToPlaneConstraint
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSmdToPlaneComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// The kind string is the same for every rule object, and it differs from the SMD-to-corner
        /// comparer's even though both register the same property names.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSMDToPlane";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(PropertyNames.Distance, obj => obj.GetState_Distance(), converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Distance()));
        }
    }
}
