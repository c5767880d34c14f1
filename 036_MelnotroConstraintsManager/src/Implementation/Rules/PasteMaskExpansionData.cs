/*
 * Holds the settings of a paste-mask expansion rule: an Expansion length, a Percents value and two
 * flags, UsePaste and UsePercents, which start at zero or false. Each property writes through Set
 * and has an Is...Changed check that reads ModelStates by the property's name. Copy carries all
 * four fields into a new instance before CopyData handles the base data. Both GetPropertiesState
 * overloads list the same four entries, so every property takes part in change tracking.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class PasteMaskExpansionData : BaseRuleData
{
    public PasteMaskExpansionData()
    {
    }

    public PasteMaskExpansionData(IRuleData source) : base(source)
    {
    }

    private LengthValue expansion = new(0, LengthUnit.Mils);

    /// <summary>
    /// Expansion and Percents are both stored whatever the two flags hold; nothing in this class
    /// picks one over the other.
    /// </summary>
    private RelativePercentValue percents = new(0);

    private bool usePaste;

    private bool usePercents;

    [ComparableProperty(nameof(Expansion))]
    public LengthValue Expansion
    {
        get => expansion;
        set => Set(ref expansion, value);
    }

    public bool IsExpansionChanged => ModelStates[nameof(Expansion)].IsChanged;

    [ComparableProperty(nameof(UsePaste))]
    public bool UsePaste
    {
        get => usePaste;
        set => Set(ref usePaste, value);
    }

    [ComparableProperty(nameof(UsePercents))]
    public bool UsePercents
    {
        get => usePercents;
        set => Set(ref usePercents, value);
    }

    [ComparableProperty(nameof(Percents))]
    public RelativePercentValue Percents
    {
        get => percents;
        set => Set(ref percents, value);
    }

    public bool IsPercentsChanged => ModelStates[nameof(Percents)].IsChanged;
    /// <summary>
    /// Each lookup uses the same nameof key as the matching entry in GetPropertiesState, so
    /// renaming a property means changing both places together.
    /// </summary>
    public bool IsUsePercentsChanged => ModelStates[nameof(UsePercents)].IsChanged;
    /// <summary>
    /// UsePaste has an entry in GetPropertiesState, so this lookup finds its state.
    /// </summary>
    public bool IsUsePasteChanged => ModelStates[nameof(UsePaste)].IsChanged;

    public override RuleType RuleType => RuleType.PasteMaskExpansion;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // InNetClass and InFromToNetClasses are joined to the base types, and duplicates are
        // dropped.
        var expectedScopes = GetAvailableScopeTypes()
            .Union(new[] { ScopeType.InNetClass, ScopeType.InFromToNetClasses })
            .ToArray();
        return ScopeTypesValidation(availableScopes, expectedScopes);
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // All four backing fields are set directly, bypassing Set; if one were left out, the copy
        // would keep that field's initial value, such as 0 mils or false, and CopyData is called
        // only afterwards.
        var copy = new PasteMaskExpansionData(defaultSource)
        {
            expansion = this.Expansion,
            percents = this.Percents,
            usePercents = this.UsePercents,
            usePaste = this.UsePaste,
        };

        this.CopyData(copy, skipScope);
        return copy;
    }

    /// <summary>
    /// Expansion, Percents, UsePercents and UsePaste get state entries.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry pairs the field's value at this moment with a lambda that reads the live
        // property, so a later edit can be compared against this snapshot.
        return new List<PropertyState>
        {
            new PropertyState(nameof(Expansion), new StateObject<LengthValue>(expansion, () => Expansion)),
            new PropertyState(nameof(Percents), new StateObject<RelativePercentValue>(percents, () => Percents)),
            new PropertyState(nameof(UsePercents), new StateObject<bool>(usePercents, () => UsePercents)),
            new PropertyState(nameof(UsePaste), new StateObject<bool>(usePaste, () => UsePaste))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws if source is not a PasteMaskExpansionData; both sides are lambdas, so
        // the source's values are read when the state is evaluated.
        var typedSource = (PasteMaskExpansionData)source;

        return new List<PropertyState>
        {
            new PropertyState(nameof(Expansion),
                new StateObject<LengthValue>(() => typedSource.Expansion, () => Expansion)),
            new PropertyState(nameof(Percents),
                new StateObject<RelativePercentValue>(() => typedSource.Percents, () => Percents)),
            new PropertyState(nameof(UsePercents), new StateObject<bool>(() => typedSource.UsePercents, () => UsePercents)),
            new PropertyState(nameof(UsePaste), new StateObject<bool>(() => typedSource.UsePaste, () => UsePaste))
        };
    }
}
