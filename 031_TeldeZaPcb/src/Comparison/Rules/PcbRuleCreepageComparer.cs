/*
 * Extends the base rule comparer for creepage rules with three properties: a check distance
 * compared and shown as a size, and two settings given no comparer or converter of their own.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleCreepageComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_CreepageRule
    {
        public PcbRuleCreepageComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleCreepage";

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The distance is a coordinate: the parent's size comparer judges equality, and
            // DiffHelper turns it into the size string kept as metadata.
            RegisterProperty("CheckDistance", obj => obj.GetState_CheckDistance(), comparer: Parent.SizeComparer, converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_CheckDistance()));
            // With no comparer or converter passed, these two values rely on whatever the base
            // registration does by default.
            RegisterProperty("IgnoreInternalLayers", obj => obj.GetState_IgnoreInternalLayers());
            RegisterProperty("ApplyToPolygonPour", obj => obj.GetState_ApplyToPolygonPour());
        }
    }
}
