/*
 * Holds the parallel-segment rule's settings on top of BinaryRuleData: a gap (10 mils by default),
 * a limit (10000 mils) and a layer-checking mode. The properties, Copy and the state snapshots
 * follow the same pattern as the other rule classes. SetScopeData is overridden so that a scope
 * change made on this rule is also applied to OriginalRule and MirroredRule when they are set. A
 * per-instance flag stops a nested call on the same instance while that propagation is running.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class ParallelSegmentData : BinaryRuleData
{
    private LengthValue gap = 10.0.Mils();
    private LengthValue limit = 10000.Mils();
    private LayerCheckingType checkingType;
    /// <summary>
    /// True only while SetScopeData runs on this instance; the finally block clears it.
    /// </summary>
    private bool isSettingProperty;

    [OverviewProperty("For a parallel gap", 1)]
    [ComparableProperty("Gap")]
    public LengthValue Gap
    {
        get { return gap; }
        set
        {
            this.Set(ref gap, value);
        }
    }
    public bool IsGapChanged => GetModelStateChanged(nameof(Gap));

    [OverviewProperty("The parallel limit", 2)]
    [ComparableProperty("Limit")]
    public LengthValue Limit
    {
        get { return limit; }
        set
        {
            this.Set(ref limit, value);
        }
    }
    public bool IsLimitChanged => GetModelStateChanged(nameof(Limit));

    [OverviewProperty("Layer Checking", 0)]
    [ComparableProperty("CheckingType")]
    public LayerCheckingType CheckingType
    {
        get { return checkingType; }
        set { this.Set(ref checkingType, value); }
    }
    public bool IsCheckingTypeChanged => GetModelStateChanged(nameof(CheckingType));

    public override RuleType RuleType => RuleType.ParallelSegment;

    public ParallelSegmentData()
    {
    }

    public ParallelSegmentData(IRuleData source) : base(source)
    {
    }

    /// <summary>
    /// When the caller omits propertyName, the compiler fills it with the calling member's name. It
    /// keys the base call and also selects which setter is replayed on the linked rules.
    /// </summary>
    public override void SetScopeData(
        ref IScopeData source,
        IScopeData value,
        ScopeType fallbackScopeType,
        [CallerMemberName] string? propertyName = null)
    {
        // A nested call on this instance during propagation returns before the base call, so that
        // inner call changes nothing.
        if (isSettingProperty) return;

        isSettingProperty = true;

        try
        {
            base.SetScopeData(ref source, value, fallbackScopeType, propertyName);

            // Without a property name no setter can be found. MeasureTo changes stay on this rule
            // and are not copied to the linked rules.
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
            {
                return;
            }

            Action<ParallelSegmentData, IScopeData>? setter;
            // Each setter is built once per property name from an expression and cached in
            // PropertySetterMap. If the cached entry is not an Action of exactly this type, as
            // yields null and propagation is skipped.
            if (PropertySetterMap.ContainsKey(propertyName))
            {
                setter = PropertySetterMap[propertyName] as Action<ParallelSegmentData, IScopeData>;
            }
            else
            {
                setter = ExpressionExtensions.GetPropSetter<ParallelSegmentData, IScopeData>(propertyName);
                PropertySetterMap.Add(propertyName, setter);
            }

            if (OriginalRule != null && setter != null)
            {
                // The cast throws if OriginalRule is not a ParallelSegmentData; the same value is
                // then written to that rule's property of the same name.
                setter((ParallelSegmentData)OriginalRule, value);
            }

            if (MirroredRule != null && setter != null)
            {
                setter((ParallelSegmentData)MirroredRule, value);
            }
        }
        finally
        {
            // Runs even when the base call or a setter throws, so later calls on this instance are
            // not ignored.
            isSettingProperty = false;
        }
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        ScopeType[] rsvrScope = GetAvailableScopeTypes().Union([ScopeType.Net]).ToArray();

        return ScopeTypesValidation(availableScopes, rsvrScope);
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The initializer runs after the base constructor, so this rule's gap, limit and checking
        // type replace whatever came from defaultSource.
        var clone = new ParallelSegmentData(defaultSource)
        {
            gap = this.Gap,
            limit = this.Limit,
            checkingType = this.CheckingType
        };

        CopyData(clone, skipScope);

        return clone;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new("Gap", new StateObject<LengthValue>(gap, () => Gap)),
            new("Limit", new StateObject<LengthValue>(limit, () => Limit)),
            new("CheckingType", new StateObject<LayerCheckingType>(checkingType, () => CheckingType))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException unless source is a ParallelSegmentData; each lambda reads
        // the source's value when invoked.
        var typedSource = (ParallelSegmentData)source;

        return new List<PropertyState>()
        {
            new(nameof(Gap), new StateObject<LengthValue>(() => typedSource.Gap, () => Gap)),
            new(nameof(Limit), new StateObject<LengthValue>(() => typedSource.Limit, () => Limit)),
            new(nameof(CheckingType), new StateObject<LayerCheckingType>(() => typedSource.CheckingType, () => CheckingType))
        };
    }
}
