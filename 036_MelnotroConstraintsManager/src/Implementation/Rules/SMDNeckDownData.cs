/*
 * Holds the SMD neck-down percentage and an optional pad scope for the rule, with change tracking
 * for both. PadsScope resolves through a fallback chain. Copy and the baseline in
 * GetPropertiesState both read it through that getter, so a resolved fallback becomes a concrete
 * value in copies and baselines.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class SMDNeckDownData : BaseRuleData
{
    /// <summary>
    /// Defaults to 50 percent.
    /// </summary>
    private RelativePercentValue neckDown = new(50d);
    private IScopeData padsScope;

    [OverviewProperty("Neck-Down", Order = 0)]
    [ComparableProperty]
    public RelativePercentValue NeckDown
    {
        get => neckDown;
        set => Set(ref neckDown, value);
    }

    public bool IsNeckDownChanged => ModelStates[nameof(NeckDown)].IsChanged;

    [ComparableProperty]
    public IScopeData PadsScope
    {
        // Order: the explicitly set field; else the first non-null scope across all ScopeParts
        // lists whose type is a scope group; else the default Pad scope data.
        get => padsScope ?? ScopeParts.SelectMany(x => x.Value).FirstOrDefault(x => x?.Type.IsScopeGroup() == true) ?? GetDefaultScopeData(ScopeType.Pad);
        // The type given to SetScopeData is that of the scope currently set, or Pad when none is
        // set.
        set => SetScopeData(ref padsScope, value, padsScope?.Type ?? ScopeType.Pad);
    }
    
    #region IData implementation

    public override RuleType RuleType => RuleType.SMDNeckDown;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes) => ScopeTypesValidation(
    availableScopes,
    GetAvailableScopeTypes().Union(new[] { ScopeType.Pad, ScopeType.Via }).ToArray());

    public SMDNeckDownData()
    {
    }

    public SMDNeckDownData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var newData = new SMDNeckDownData(defaultSource)
        {
            neckDown = NeckDown,
            padsScope = PadsScope 
        };

        CopyData(newData, skipScope);

        return newData;
    }
    #endregion


    #region Private methods

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new(nameof(NeckDown), new StateObject<RelativePercentValue>(neckDown, () => NeckDown)),
            new(nameof(PadsScope), new StateObject<IScopeData>(PadsScope, () => PadsScope))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Casts to this type; another rule type throws InvalidCastException.
        var typedSource = (SMDNeckDownData)source;

        return new List<PropertyState>
        {
            new(nameof(NeckDown), new StateObject<RelativePercentValue>(
                () => typedSource.NeckDown,
                () => NeckDown)),
            new(nameof(PadsScope), new StateObject<IScopeData>(
                () => typedSource.PadsScope,
                () => PadsScope))
        };
    }

    #endregion
}
