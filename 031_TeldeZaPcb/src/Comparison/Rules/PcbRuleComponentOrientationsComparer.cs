/*
 * Compares component-rotation rules by adding one property, the allowed rotations, to those the
 * base rule comparer registers; the value is read from the rule and shown through the parent's
 * allowed-orientations converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Pcb.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleComponentOrientationsComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_ComponentRotationsRule
    {
        public PcbRuleComponentOrientationsComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleComponentRotations";

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The metadata keeps the raw value's ToString text rather than the converted form.
            RegisterProperty("AllowedOrientations", obj => obj.GetState_AllowedRotations(), converter: Parent.RuleAllowedOrientationsConverter, 
                                         getPropertyMetadataFunc: obj => obj.GetState_AllowedRotations().ToString());
        }
    }
}
