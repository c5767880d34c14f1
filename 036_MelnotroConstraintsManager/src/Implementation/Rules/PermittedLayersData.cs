/*
 * Holds two flags that choose whether a permitted-layers rule applies to the top layer and to the
 * bottom layer; both are on by default. Each flag's setter goes through Set, and each has an
 * Is...Changed property that looks it up in ModelStates by its property name. The same nameof keys
 * are used in both GetPropertiesState overloads. Copy and the two state builders each list both
 * fields, so a new flag must be added to all three.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class PermittedLayersData : BaseRuleData
{
    private bool useTopLayer = true;
    private bool useBottomLayer = true;

    [OverviewProperty("Top Layer", 0)]
    [ComparableProperty("UseTopLayer")]
    public bool UseTopLayer
    {
        get => useTopLayer;
        set => Set(ref useTopLayer, value);
    }
    
    public bool IsUseTopLayerChanged => ModelStates[nameof(UseTopLayer)].IsChanged;

    [OverviewProperty("Bottom Layer", 1)]
    [ComparableProperty("UseBottomLayer")]
    public bool UseBottomLayer
    {
        get => useBottomLayer;
        set => Set(ref useBottomLayer, value);
    }

    public bool IsUseBottomLayerChanged => ModelStates[nameof(UseBottomLayer)].IsChanged;

    public override RuleType RuleType => RuleType.PermittedLayers;

    public PermittedLayersData() { }

    public PermittedLayersData(IRuleData source) : base(source)
    {
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // No scope types beyond those the base reports are required, unlike the plane clearance
        // and room rules, which add Net or Component.
        var requiredScopes = GetAvailableScopeTypes().ToArray();
        return ScopeTypesValidation(availableScopes, requiredScopes);
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The initializer writes the backing fields directly, so Set is not invoked for the copied
        // values; CopyData then runs on the finished copy.
        var copy = new PermittedLayersData(defaultSource)
        {
            useTopLayer = UseTopLayer,
            useBottomLayer = UseBottomLayer
        };
        CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry pairs the field value read now with a lambda that reads the property on later
        // calls.
        return new List<PropertyState>
        {
            new(nameof(UseTopLayer), new StateObject<bool>(useTopLayer, () => UseTopLayer)),
            new(nameof(UseBottomLayer), new StateObject<bool>(useBottomLayer, () => UseBottomLayer))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException if source is not PermittedLayersData; the lambdas read the
        // source lazily, so later edits to it are seen.
        var typedSource = (PermittedLayersData)source;
        return new List<PropertyState>
        {
            new(nameof(UseTopLayer), new StateObject<bool>(() => typedSource.UseTopLayer, () => UseTopLayer)),
            new(nameof(UseBottomLayer), new StateObject<bool>(() => typedSource.UseBottomLayer, () => UseBottomLayer)),
        };
    }
}
