/*
 * Describes a rule that carries no editable values: its export attribute lists no scope groups, it
 * never reports itself as changed, and ResetDisplayValues has nothing to clear.
 */
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("UnConnectedPin", "Un-Connected Pin", RuleClassType.Options, new ScopeGroupType[] {})]
    public class UnConnectedPin : BaseRule<UnConnectedPinData>
    {
        [ExportProperty("Name", "", null, 1)]
        public override string Name => "UnConnectedPin";
        public override string Title => "Un-Connected Pin";
        public override RuleClassType RuleClassType => RuleClassType.Options;

        protected override void Initialize()
        {
            // The single registered property always yields UndefinedValue, and any two rules
            // compare as equal, so this property never separates rules.
            RegisterCompatibleProperty("RuleClassType", "Un-Connected", data => UndefinedValue, (data1, data2) => true, false);
        }

        public override void ResetDisplayValues()
        {
        }

        public override bool IsChanged => false;
        public override bool IsSimple => true;
    }
}
