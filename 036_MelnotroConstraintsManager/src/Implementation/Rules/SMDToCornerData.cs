/*
 * Holds a single distance for the SMD-to-corner rule, tracked for changes by name. Copy places it
 * into the new object's field before the base CopyData runs. GetPropertiesState compares either a
 * captured baseline or a source object against the live getter.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Linq;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class SMDToCornerData : BaseRuleData
{
    /// <summary>
    /// Starts at zero thou.
    /// </summary>
    private LengthValue distance = new(0d, LengthUnit.Thou);

    [OverviewProperty("Distance", Order = 0)]
    [ComparableProperty]
    
    public LengthValue Distance
    {
        get => distance;
        set => Set(ref distance, value);
    }

    public bool IsDistanceChanged => ModelStates[nameof(Distance)].IsChanged;

    #region IData implementation

    public override RuleType RuleType => RuleType.SMDToCorner;

    /// <summary>
    /// Adds only Pad to the base scope types, while the sibling SMD rules also add Via.
    /// </summary>
    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes) => ScopeTypesValidation(
    availableScopes,
    GetAvailableScopeTypes().Union(new[] { ScopeType.Pad }).ToArray());

    public SMDToCornerData()
    {
    }

    public SMDToCornerData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var newData = new SMDToCornerData(defaultSource)
        {
            distance = Distance,
        };

        CopyData(newData, skipScope);

        return newData;
    }
    #endregion 


    #region Private methods

    /// <summary>
    /// The baseline is the field value at call time; the current value is read later through
    /// Distance.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new(nameof(Distance), new StateObject<LengthValue>(distance, () => Distance)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // A source of another rule type throws InvalidCastException.
        var typedSource = (SMDToCornerData)source;

        return new List<PropertyState>
        {
            new(nameof(Distance), new StateObject<LengthValue>(
                () => typedSource.Distance,
                () => Distance)),
        };
    }

    #endregion
}
