/*
 * Holds the SMD-to-plane clearance distance and an optional pad scope, each tracked for changes by
 * property name. It follows the same structure as the neck-down rule. PadsScope falls back to a
 * scope-group entry of ScopeParts and then to a default Pad scope, and Copy stores that resolved
 * value in the copy's field.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class SMDToPlaneData : BaseRuleData
{
    /// <summary>
    /// Starts at zero thou.
    /// </summary>
    private LengthValue distance = new(0d, LengthUnit.Thou);
    private IScopeData padsScope;

    [OverviewProperty("Distance", Order = 0)]
    [ComparableProperty]
    public LengthValue Distance
    {
        get => distance;
        set => Set(ref distance, value);
    }

    public bool IsDistanceChanged => ModelStates[nameof(Distance)].IsChanged;

    [ComparableProperty]
    public IScopeData PadsScope
    {
        // Fallback example: with padsScope null and no scope-group entry in ScopeParts, this
        // returns GetDefaultScopeData(ScopeType.Pad).
        get => padsScope ?? ScopeParts.SelectMany(x => x.Value).FirstOrDefault(x => x?.Type.IsScopeGroup() == true) ?? GetDefaultScopeData(ScopeType.Pad);
        // Setting a value when none is set passes Pad as the scope type to SetScopeData.
        set => SetScopeData(ref padsScope, value, padsScope?.Type ?? ScopeType.Pad);
    }

    #region IData implementation

    public override RuleType RuleType => RuleType.SMDToPlane;

    /// <summary>
    /// Pad and Via are added to whatever the base allows.
    /// </summary>
    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes) => ScopeTypesValidation(
    availableScopes,
    GetAvailableScopeTypes().Union(new[] { ScopeType.Pad, ScopeType.Via }).ToArray());

    public SMDToPlaneData()
    {
    }

    public SMDToPlaneData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var newData = new SMDToPlaneData(defaultSource)
        {
            distance = Distance,
            padsScope = PadsScope
        };

        CopyData(newData, skipScope);

        return newData;
    }
    #endregion 


    #region Private methods

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // The baseline is read through the PadsScope getter, so a null field with its fallback
        // scope is not reported as changed.
        return new List<PropertyState>
        {
            new(nameof(Distance), new StateObject<LengthValue>(distance, () => Distance)),
            new(nameof(PadsScope), new StateObject<IScopeData>(PadsScope, () => PadsScope))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException for a source of another rule type; both values are read
        // lazily.
        var typedSource = (SMDToPlaneData)source;

        return new List<PropertyState>
        {
            new(nameof(Distance), new StateObject<LengthValue>(
                () => typedSource.Distance,
                () => Distance)),
            new(nameof(PadsScope), new StateObject<IScopeData>(
                () => typedSource.PadsScope,
                () => PadsScope))
        };
    }

    #endregion
}
