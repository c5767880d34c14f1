/*
 * Holds the settings of a net antennae rule: one Tolerance length, which starts at 0 mils, plus
 * the scope and state handling of BaseRuleData. Copy builds a new instance that carries the
 * tolerance and then calls CopyData. The two GetPropertiesState overloads expose Tolerance for
 * change tracking, either against its starting value or against another NetAntennaeData.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class NetAntennaeData : BaseRuleData
{
    public NetAntennaeData()
    {
    }

    public NetAntennaeData(IRuleData source) : base(source)
    {
    }

    private LengthValue tolerance = new(0, LengthUnit.Mils);
    [ComparableProperty(nameof(Tolerance))]
    public LengthValue Tolerance
    {
        get => tolerance;
        set => Set(ref tolerance, value);
    }

    /// <summary>
    /// This reads ModelStates by the same nameof key that GetPropertiesState registers, so the two
    /// names must stay in step.
    /// </summary>
    public bool IsToleranceChanged => ModelStates[nameof(Tolerance)].IsChanged;
    public override RuleType RuleType => RuleType.NetAntennae;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        var expectedScopes = GetAvailableScopeTypes()
            .Union(new[] { ScopeType.InNetClass })
            .ToArray();
        return ScopeTypesValidation(availableScopes, expectedScopes);
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // Tolerance is written to its field directly, bypassing Set, before CopyData handles the
        // base data.
        var copy = new NetAntennaeData(defaultSource)
        {
            tolerance = this.Tolerance,
        };

        this.CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // The snapshot of the field taken now is paired with a lambda that reads the live property
        // later.
        return new List<PropertyState>()
        {
            new PropertyState(nameof(Tolerance), new StateObject<LengthValue>(tolerance, () => Tolerance)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws when source is not a NetAntennaeData.
        var typedSource = (NetAntennaeData)source;

        return new List<PropertyState>()
        {
            new PropertyState(nameof(Tolerance), new StateObject<LengthValue>(() => typedSource.Tolerance, () => Tolerance)),
        };
    }
}
