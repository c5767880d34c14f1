/*
 * Holds the settings of a fanout rule: a style, a direction, a BGA pad direction and a via
 * placement mode, each kept in a backing field and written through the base Set helper. Each
 * setting has a changed flag that reads the ModelStates entry of the same name. Those entries come
 * from the two GetPropertiesState overloads, so adding a setting means adding a field, a property,
 * a flag and a state entry under one name. Copy clones the four settings into a rule built from a
 * default source, then calls CopyData with the skipScope flag.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class FanoutControlData : BaseRuleData
{
    [OverviewProperty("Style", 0)]
    [ComparableProperty(nameof(Style))]
    public FanoutStyle Style
    {
        get => style;
        set => Set(ref style, value);
    }
    private FanoutStyle style;
    public bool IsStyleChanged => ModelStates[nameof(Style)].IsChanged;

    [OverviewProperty("Direction", 1)]
    [ComparableProperty(nameof(Direction))]
    public FanoutDirectionStyle Direction
    {
        get => direction;
        set => Set(ref direction, value);
    }
    /// <summary>
    /// A new rule starts with Alternating, while Style and BgaDirection start at their enum's
    /// default value.
    /// </summary>
    private FanoutDirectionStyle direction = FanoutDirectionStyle.Alternating;
    public bool IsDirectionChanged => ModelStates[nameof(Direction)].IsChanged;

    [OverviewProperty("From Pad", 1)]
    [ComparableProperty(nameof(BgaDirection))]
    public BGAFanoutDirection BgaDirection
    {
        get => bgaDirection;
        set => Set(ref bgaDirection, value);
    }
    private BGAFanoutDirection bgaDirection;
    public bool IsBgaDirectionChanged => ModelStates[nameof(BgaDirection)].IsChanged;

    [OverviewProperty("Via Placement", 1)]
    [ComparableProperty(nameof(BgaFanoutViaMode))]
    public BGAFanoutViaMode BgaFanoutViaMode
    {
        get => bgaFanoutViaMode;
        set => Set(ref bgaFanoutViaMode, value);
    }
    /// <summary>
    /// New rules place vias Centered until the setter or Copy overwrites the value.
    /// </summary>
    private BGAFanoutViaMode bgaFanoutViaMode = BGAFanoutViaMode.Centered;
    public bool IsBgaFanoutViaModeChanged => ModelStates[nameof(BgaFanoutViaMode)].IsChanged;

    public override RuleType RuleType => RuleType.DiffPairsFanout;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Union merges the base scope types with Diffp and drops duplicates, so if the base
        // already lists Diffp the array holds it only once.
        var allowedScopes = GetAvailableScopeTypes().Union(new List<ScopeType>(new[] { ScopeType.Diffp }))
            .ToArray();

        return ScopeTypesValidation(availableScopes, allowedScopes);
    }

    public FanoutControlData()
    {
    }

    public FanoutControlData(IRuleData source)
        : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The initializer writes the backing fields directly, so the copy gets its values without
        // going through Set.
        FanoutControlData copy = new FanoutControlData(defaultSource)
        {
            style = this.Style,
            direction = this.Direction,
            bgaDirection = this.BgaDirection,
            bgaFanoutViaMode = this.BgaFanoutViaMode
        };

        // CopyData runs only after the four fields are filled, and skipScope is passed straight
        // through.
        CopyData(copy, skipScope);

        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry pairs the field's value captured at this call with a getter for the live
        // property. The names must match the keys that the changed flags read from ModelStates.
        return new List<PropertyState>
        {
            new PropertyState(nameof(Style), new StateObject<FanoutStyle>(style, () => Style)),
            new PropertyState(nameof(Direction), new StateObject<FanoutDirectionStyle>(direction, () => Direction)),
            new PropertyState(nameof(BgaDirection), new StateObject<BGAFanoutDirection>(bgaDirection, () => BgaDirection)),
            new PropertyState(nameof(BgaFanoutViaMode), new StateObject<BGAFanoutViaMode>(bgaFanoutViaMode, () => BgaFanoutViaMode))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // A source of any other rule type makes this cast throw InvalidCastException.
        FanoutControlData typedSource = (FanoutControlData)source;

        // Here both sides are getters, so the reference value is read from the source rule each
        // time instead of being frozen at this call.
        return new List<PropertyState>
        {
            new PropertyState(nameof(Style), new StateObject<FanoutStyle>(() => typedSource.Style, () => Style)),
            new PropertyState(nameof(Direction), new StateObject<FanoutDirectionStyle>(() => typedSource.Direction, () => Direction)),
            new PropertyState(nameof(BgaDirection), new StateObject<BGAFanoutDirection>(() => typedSource.BgaDirection, () => BgaDirection)),
            new PropertyState(nameof(BgaFanoutViaMode), new StateObject<BGAFanoutViaMode>(() => typedSource.BgaFanoutViaMode, () => BgaFanoutViaMode))
        };
    }
}
