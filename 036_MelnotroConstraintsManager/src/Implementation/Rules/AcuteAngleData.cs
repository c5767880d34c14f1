/*
 * Holds the acute-angle rule's settings: a minimum angle, 60 degrees by default, and a flag that
 * limits the check to tracks. Each property writes through Set and reports whether it changed by
 * reading the model-state entry under its own property name. Copy builds a new instance from a
 * default source, overwrites both values with this rule's values, and then lets the base CopyData
 * finish the clone. IsScopesSupported accepts the base scope types plus Net.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class AcuteAngleData : BaseRuleData
{
    private AngleDegreeValue minimumAngle = new AngleDegreeValue(60);
    private bool checkTracksOnly;

    [ComparableProperty("MinimumAngle")]
    public AngleDegreeValue MinimumAngle
    {
        get { return minimumAngle; }
        set
        {
            this.Set(ref minimumAngle, value);
        }
    }
    /// <summary>
    /// Reads the ModelStates entry under the same name that GetPropertiesState uses as the key for
    /// this property.
    /// </summary>
    public bool IsMinimumAngleChanged => ModelStates[nameof(MinimumAngle)].IsChanged;

    [ComparableProperty("CheckTracksOnly")]
    public bool CheckTracksOnly
    {
        get { return checkTracksOnly; }
        set
        {
            this.Set(ref checkTracksOnly, value);
        }
    }
    public bool IsCheckTracksOnlyChanged => ModelStates[nameof(CheckTracksOnly)].IsChanged;

    public override RuleType RuleType => RuleType.AcuteAngle;

    public AcuteAngleData()
    {
    }

    public AcuteAngleData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The object initializer runs after the constructor, so this rule's values replace those
        // taken from defaultSource; the fields are written directly, bypassing Set.
        var clone = new AcuteAngleData(defaultSource)
        {
            minimumAngle = this.MinimumAngle,
            checkTracksOnly = this.CheckTracksOnly
        };

        CopyData(clone, skipScope);

        return clone;
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Union drops duplicates, so Net appears once even if the base list already holds it.
        ScopeType[] rsvrScope = GetAvailableScopeTypes().Union([ScopeType.Net]).ToArray();

        return ScopeTypesValidation(availableScopes, rsvrScope);
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry pairs the field's value at this moment with a getter that reads the live
        // property.
        return new List<PropertyState>
        {
            new("MinimumAngle", new StateObject<AngleDegreeValue>(minimumAngle, () => MinimumAngle)),
            new("CheckTracksOnly", new StateObject<bool>(checkTracksOnly, () => CheckTracksOnly))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws InvalidCastException unless source is an AcuteAngleData; the lambdas
        // read the source's values each time they run, not once here.
        var typedSource = (AcuteAngleData)source;

        return new List<PropertyState>
        {
            new(nameof(MinimumAngle), new StateObject<AngleDegreeValue>(() => typedSource.MinimumAngle, () => MinimumAngle)),
            new(nameof(CheckTracksOnly), new StateObject<bool>(() => typedSource.CheckTracksOnly, () => CheckTracksOnly))
        };
    }
}
