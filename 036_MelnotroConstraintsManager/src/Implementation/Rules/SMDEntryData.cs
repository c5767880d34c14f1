/*
 * Holds three on/off flags for the SMD entry rule, with change tracking for each flag. Setters go
 * through the base Set, GetPropertiesState registers each flag by its property name, and the
 * Is...Changed properties look that name up in ModelStates. Copy writes the flags straight into
 * the new object's fields, then hands the rest to the base CopyData.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class SMDEntryData : BaseRuleData
{
    /// <summary>
    /// Starts false, unlike corner and side, which start true.
    /// </summary>
    private bool anyAngel;

    [OverviewProperty("Angel", Order = 0)]
    [ComparableProperty]
    public bool AnyAngel
    {
        get => anyAngel;
        set => Set(ref anyAngel, value);
    }

    /// <summary>
    /// The ModelStates key must match the name registered in GetPropertiesState.
    /// </summary>
    public bool IsAnyAngelChanged => ModelStates[nameof(AnyAngel)].IsChanged;

    [OverviewProperty("Corner", Order = 1)]
    [ComparableProperty]
    public bool Corner
    {
        get => corner;
        set => Set(ref corner, value);
    }

    public bool IsCornerChanged => ModelStates[nameof(Corner)].IsChanged;

    [OverviewProperty("Side", Order = 2)]
    [ComparableProperty]
    public bool Side
    {
        get => side;
        set => Set(ref side, value);
    }

    public bool IsSideChanged => ModelStates[nameof(Side)].IsChanged;

    #region IData implementation

    public override RuleType RuleType => RuleType.SMDEntry;

    /// <summary>
    /// Accepts the base scope types plus Pad and Via; Union drops any duplicates.
    /// </summary>
    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes) => ScopeTypesValidation(
    availableScopes,
    GetAvailableScopeTypes().Union(new[] { ScopeType.Pad, ScopeType.Via }).ToArray());

    private bool corner = true;
    private bool side = true;
    public SMDEntryData()
    {
    }

    public SMDEntryData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // Fields are assigned directly, so the new object's Set logic does not run.
        var newData = new SMDEntryData(defaultSource)
        {
            anyAngel = AnyAngel,
            corner = Corner,
            side = Side
        };

        CopyData(newData, skipScope);

        return newData;
    }
    #endregion 


    #region Private methods

    /// <summary>
    /// Baselines are taken from the fields now, while current values are read later through the
    /// getters.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new(nameof(AnyAngel), new StateObject<bool>(anyAngel, () => AnyAngel)),
            new(nameof(Corner), new StateObject<bool>(corner, () => Corner)),
            new(nameof(Side), new StateObject<bool>(side, () => Side)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws InvalidCastException when source is another rule type; both sides are
        // read lazily against the source's current flags.
        var typedSource = (SMDEntryData)source;

        return new List<PropertyState>
        {
            new(nameof(AnyAngel), new StateObject<bool>(
                () => typedSource.AnyAngel,
                () => AnyAngel)),
            new(nameof(Corner), new StateObject<bool>(
                () => typedSource.Corner,
                () => Corner)),
            new(nameof(Side), new StateObject<bool>(
                () => typedSource.Side,
                () => Side))
        };
    }

    #endregion
}
