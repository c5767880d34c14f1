/*
 * Holds the return-path rule's settings: a gap, a selected impedance profile and a flag for
 * excluding pad or via voids, plus a list of impedance profiles. The three settings follow the
 * pattern of the other rules, with Set-based properties, change flags looked up by property name
 * and two state-snapshot overloads. Copy also appends the default source's profile list to the
 * clone. IsScopesSupported accepts only the base scope types and adds nothing such as Net.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class ReturnPathData : BaseRuleData
{
    private LengthValue maximum = 0.Mils();

    private LengthValue gap = 0.Mils();
    private ImpedanceProfileData? impedance;
    private bool excludePadOrViasVoids;


    /// <summary>
    /// Not among the tracked states or change flags. Copy fills it from defaultSource, not from
    /// this rule.
    /// </summary>
    public IList<ImpedanceProfileData> Impedances { get; set; } = new List<ImpedanceProfileData>();

    [OverviewProperty("Gap", 1)]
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

    [OverviewProperty("Impedance", 2)]
    [ComparableProperty("Impedance")]
    public ImpedanceProfileData? Impedance
    {
        get { return impedance; }
        set
        {
            this.Set(ref impedance, value);
        }
    }
    public bool IsImpedanceChanged => GetModelStateChanged(nameof(Impedance));

    [OverviewProperty("Exclude Pad/Via voids", 3)]
    [ComparableProperty("ExcludePadOrViasVoids")]
    public bool ExcludePadOrViasVoids
    {
        get { return excludePadOrViasVoids; }
        set { this.Set(ref excludePadOrViasVoids, value); }
    }
    public bool IsExcludePadOrViasVoidsChanged => GetModelStateChanged(nameof(ExcludePadOrViasVoids));

    /// <summary>
    /// True when Impedances holds at least one profile, regardless of what Impedance is set to.
    /// </summary>
    public bool IsImpedanceProfileExist => Impedances.Any();

    public override RuleType RuleType => RuleType.ReturnPath;

    public ReturnPathData()
    {
    }

    public ReturnPathData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The gap, the impedance and the flag come from this rule; the profile list comes from
        // defaultSource in CopyValues, which runs before CopyData.
        var clone = new ReturnPathData(defaultSource)
        {
            gap = this.Gap,
            impedance = this.Impedance,
            excludePadOrViasVoids = this.ExcludePadOrViasVoids
        };

        CopyValues(clone, defaultSource);

        CopyData(clone, skipScope);

        return clone;
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        var availableScope = GetAvailableScopeTypes();

        return ScopeTypesValidation(availableScopes, availableScope);
    }

    /// <summary>
    /// Both casts throw unless the arguments are ReturnPathData. Profiles are appended, so anything
    /// already in the destination's list stays and repeats are not removed.
    /// </summary>
    private void CopyValues(IRuleData destination, IRuleData source)
    {
        var destinationEx = (ReturnPathData)destination;
        var sourceEx = (ReturnPathData)source;

        destinationEx.Impedances.AddRange(sourceEx.Impedances);
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Only the three settings are listed, so changes to Impedances are not tracked through
        // these states.
        return new List<PropertyState>
        {
            new("Gap", new StateObject<LengthValue>(gap, () => Gap)),
            new("Impedance", new StateObject<ImpedanceProfileData?>(impedance, () => Impedance)),
            new("ExcludePadOrViasVoids", new StateObject<bool>(excludePadOrViasVoids, () => ExcludePadOrViasVoids))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException unless source is a ReturnPathData; the lambdas read the
        // source's values each time they run.
        var typedSource = (ReturnPathData)source;

        return new List<PropertyState>
        {
            new(nameof(Gap), new StateObject<LengthValue>(() => typedSource.Gap, () => Gap)),
            new(nameof(Impedance), new StateObject<ImpedanceProfileData?>(() => typedSource.Impedance, () => Impedance)),
            new(nameof(ExcludePadOrViasVoids), new StateObject<bool>(() => typedSource.ExcludePadOrViasVoids, () => ExcludePadOrViasVoids))
        };
    }
}
