/*
 * Registers board outline clearance properties: the default gap as a size, and a text summary of
 * the per-kind clearances that is compared as a plain string, with no size comparer or converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Compares board outline clearance rules: the default gap and the clearances of object kinds
    /// that differ from it.
    /// </summary>
    internal class PcbRuleBoardOutlineClearanceComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_BoardOutlineClearanceConstraint
    {
        public PcbRuleBoardOutlineClearanceComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleBoardOutlineClearance";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<int>("DefaultClearance", obj => obj.GetState_Gap(), Parent.SizeComparer, Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Gap()));
            // The summary is built three times from the gap and a GetClearance lookup: with true
            // for the compared value, with false for the display text, and again with false in the
            // last predicate, which is true when that display text is null.
            RegisterProperty<string>("Clearance", obj => GetClearanceAsString(obj.GetState_Gap(), (id1, id2) => obj.GetClearance(id1, id2), true),
                null, null, obj => GetClearanceAsString(obj.GetState_Gap(), (id1, id2) => obj.GetClearance(id1, id2), false), null,
                obj => GetClearanceAsString(obj.GetState_Gap(), (id1, id2) => obj.GetClearance(id1, id2), false) == null);
        }
    }
}
