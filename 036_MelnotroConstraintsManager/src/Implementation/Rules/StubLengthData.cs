/*
 * Holds the stub-length rule's single setting, the maximum stub length, 1000 mils by default, and
 * reports its change by property name. Copy starts from a default source, replaces the length with
 * this rule's value and leaves the rest to CopyData. IsScopesSupported accepts the base scope
 * types plus Net.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class StubLengthData : BaseRuleData
{
    private LengthValue length = 1000.Mils();

    [OverviewProperty("Max Stub Length", 1)]
    [ComparableProperty("Length")]
    public LengthValue Length
    {
        get => length;
        set { this.Set(ref length, value); }
    }
    public bool IsLengthChanged => ModelStates[nameof(Length)].IsChanged;

    public override RuleType RuleType => RuleType.StubLength;

    public StubLengthData()
    {
    }

    public StubLengthData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The object initializer runs after the constructor, so this rule's length replaces the
        // one taken from the default source.
        var clone = new StubLengthData(defaultSource)
        {
            length = this.Length,
        };

        CopyData(clone, skipScope);

        return clone;
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Union removes duplicates, so Net is listed once even if the base types already include
        // it.
        ScopeType[] rsvrScope = GetAvailableScopeTypes().Union([ScopeType.Net]).ToArray();

        return ScopeTypesValidation(availableScopes, rsvrScope);
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new("Length", new StateObject<LengthValue>(length, () => Length))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException unless source is a StubLengthData; the first lambda reads
        // the source's current length each time it runs.
        var typedSource = (StubLengthData)source;

        return new List<PropertyState>
        {
            new(nameof(Length), new StateObject<LengthValue>(() => typedSource.Length, () => Length))
        };
    }
}
