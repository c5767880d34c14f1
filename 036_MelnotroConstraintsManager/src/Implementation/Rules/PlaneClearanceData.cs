/*
 * Holds a plane clearance length (20 Mmils by default) and a pads scope for the plane-clearance
 * rule. The pads scope is resolved on each read: an explicitly set value wins, otherwise a
 * scope-group entry from ScopeParts, otherwise the default pad scope. Copy and GetPropertiesState
 * read the resolved PadsScope rather than the field. A copy or snapshot therefore stores whichever
 * fallback was in effect at that moment.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class PlaneClearanceData : BaseRuleData
{
    private IScopeData padsScope;
    private LengthValue clearance = new(20, LengthUnit.Mmils);

    [OverviewProperty("Clearance", 0)]
    [ComparableProperty("Clearance")]
    public LengthValue Clearance
    {
        get => clearance;
        set => Set(ref clearance, value);
    }

    public bool IsClearanceChanged => ModelStates[nameof(Clearance)].IsChanged;

    [ComparableProperty("PadsScope")]
    public IScopeData PadsScope
    {
        // Flattens every ScopeParts value list and takes the first non-null entry whose type is a
        // scope group; null entries are skipped because x?.Type yields null and falls back to
        // false.
        get => padsScope ?? ScopeParts.SelectMany(x => x.Value).FirstOrDefault(x => x?.Type.IsScopeGroup() ?? false) ??
               GetDefaultScopeData(ScopeType.Pad);
        // While no scope has been set, the type passed along is ScopeType.Pad.
        set => SetScopeData(ref padsScope, value, padsScope?.Type ?? ScopeType.Pad);
    }

    public override RuleType RuleType => RuleType.PlaneClearance;

    public PlaneClearanceData() { }

    public PlaneClearanceData(IRuleData source) : base(source)
    {
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Union adds Net to the base scope types without duplicating it if the base already lists
        // Net.
        var requiredScopes = GetAvailableScopeTypes().Union(new[]
        {
            ScopeType.Net
        }).ToArray();
        return ScopeTypesValidation(availableScopes, requiredScopes);
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var copy = new PlaneClearanceData(defaultSource)
        {
            clearance = Clearance,
            padsScope = PadsScope,
        };

        CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new(nameof(Clearance), new StateObject<LengthValue>(clearance, () => Clearance)),
            new(nameof(PadsScope), new StateObject<IScopeData>(PadsScope, () => PadsScope)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        var typedSource = (PlaneClearanceData)source;
        return new List<PropertyState>
        {
            new(nameof(Clearance), new StateObject<LengthValue>(() => typedSource.Clearance, () => Clearance)),
            new(nameof(PadsScope), new StateObject<IScopeData>(() => typedSource.PadsScope, () => PadsScope)),
        };
    }
}
