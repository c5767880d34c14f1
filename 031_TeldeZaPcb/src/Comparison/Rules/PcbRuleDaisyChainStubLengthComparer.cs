/*
 * Adds the daisy-chain stub length limit to the properties the base rule comparer registers,
 * treating it as a size.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleDaisyChainStubLengthComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_DaisyChainStubLengthConstraint
    {
        public PcbRuleDaisyChainStubLengthComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleDaisyChainStubLength";

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The value read by GetState_Limit is registered as MaxStubLength; the parent's size
            // comparer decides equality, and the metadata is DiffHelper's size string for the same
            // coordinate.
            RegisterProperty("MaxStubLength", obj => obj.GetState_Limit(), comparer: Parent.SizeComparer, converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Limit()));
        }
    }
}
