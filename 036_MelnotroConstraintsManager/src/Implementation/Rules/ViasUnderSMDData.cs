/*
 * Holds a single yes/no setting on whether vias may sit under SMD pads, false by default, with its
 * change flag keyed by the property name. Copying and state snapshots follow the same pattern as
 * the other rules.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class ViasUnderSMDData : BaseRuleData
{
    private bool allow;

    [OverviewProperty("Allow Vias under SMD Pads", 0)]
    [ComparableProperty("Allow")]
    public bool Allow
    {
        get { return allow; }
        set
        {
            this.Set(ref allow, value);
        }
    }
    public bool IsAllowChanged => ModelStates[nameof(Allow)].IsChanged;

    public override RuleType RuleType => RuleType.ViasUnderSMD;

    public ViasUnderSMDData()
    {
    }

    public ViasUnderSMDData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // Runs after the constructor, so this rule's Allow value replaces the one taken from
        // defaultSource before CopyData completes the clone.
        var clone = new ViasUnderSMDData(defaultSource)
        {
            allow = this.Allow,
        };

        CopyData(clone, skipScope);

        return clone;
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Unlike the other rules, this one also accepts Polygon scope, besides the base types and
        // Net; Union removes any repeats.
        ScopeType[] rsvrScope = GetAvailableScopeTypes().Union([ScopeType.Net, ScopeType.Polygon]).ToArray();

        return ScopeTypesValidation(availableScopes, rsvrScope);
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Uses the same key that IsAllowChanged looks up in ModelStates.
        return new List<PropertyState>
        {
            new("Allow", new StateObject<bool>(allow, () => Allow))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException unless source is a ViasUnderSMDData; the lambda reads the
        // source's Allow each time it runs.
        var typedSource = (ViasUnderSMDData)source;

        return new List<PropertyState>
        {
            new(nameof(Allow), new StateObject<bool>(() => typedSource.Allow, () => Allow))
        };
    }
}
