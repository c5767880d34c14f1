/*
 * Compares acute-angle rules by adding two properties to the base rule properties: whether the
 * check covers tracks only, and the minimum angle, which is compared with the parent's angle
 * tolerance and shown as an angle string.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleAcuteAngleComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_AcuteAngle
    {
        public PcbRuleAcuteAngleComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleAcuteAngle";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<bool>("CheckTracksOnly", obj => obj.GetState_CheckTracksOnly());
            RegisterProperty<double>("AcuteAngleMinimum", obj => obj.GetState_Minimum(), Parent.AngleComparer, Parent.AngleConverter, obj => obj.GetState_Minimum().GetAngleStrFromDeg());
        }
    }
}
