using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Compares clearance rules: the default gap, pad-to-pad ignoring, the clearances of object
    /// kind pairs that differ from the default gap, and the rule's constraint data.
    /// </summary>
    internal class PcbRuleClearanceComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_ClearanceConstraint
    {
        public PcbRuleClearanceComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleClearance";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<int>("DefaultClearance", obj => obj.GetState_Gap(), Parent.SizeComparer, Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Gap()));
            RegisterProperty<bool>("IgnorePadToPad", obj => obj.GetState_IgnorePadToPad());
            // The pair clearances are shown in the user's units and kept exactly (kind names, mils)
            // for applying; a rule that uses its default gap everywhere lists none.
            RegisterProperty<string>("Clearance", obj => GetClearanceAsString(obj.GetState_Gap(), (id1, id2) => obj.GetClearance(id1, id2), true),
                null, null, obj => GetClearanceAsString(obj.GetState_Gap(), (id1, id2) => obj.GetClearance(id1, id2), false), null,
                obj => GetClearanceAsString(obj.GetState_Gap(), (id1, id2) => obj.GetClearance(id1, id2), false) == null);
            RegisterProperty<string>("ConstraintData", obj => (obj as RT_PCB.IPCB_Rule1)?.GetState_Data(), null, null, null, null,
                obj => (obj as RT_PCB.IPCB_Rule1)?.GetState_Data() == null);
        }
    }
}
