/*
 * Models the net-scoped power plane clearance rule for the UI, exposing the clearance length and
 * pads scope of the rule data to bindings. Clearance edits run inside an editing transaction and
 * queue a reset of the cached display value for commit time. The display value is built lazily
 * from the lowest and highest clearance among the values GetPropertyValues returns. When the data
 * reports changes, Clearance, the display value and CurrentDataClearance are all refreshed.
 */
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("PlaneClearance", "Power Plane Clearance", RuleClassType.Clearance, ScopeGroupType.Net)]
public class PlaneClearance : BaseRule<PlaneClearanceData>
{
    private ScopeType? currentPadsScopeType;
    private DisplayValue clearanceDisplayValue;
    private string intPadsScopeStr;

    protected override void Initialize()
    {
        // Registers Layers and Clearance as compatible properties, so two rules are compared on
        // their layer scopes and on equal clearance.
        RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)), (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
        RegisterCompatibleProperty("Clearance", ClearanceTitle, x => GetDataValue(x, d => d.Clearance), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Clearance == data2.Clearance), false);
    }

    public List<ScopeType> AvailableScopes => [ScopeType.PlaneConnection, ScopeType.Pad];
    
    public ScopeType CurrentPadsScopeType
    {
        // A locally chosen type wins, then the pads scope type of the rule data, then
        // PlaneConnection. For example, with nothing set locally and no pads scope in the data,
        // the result is PlaneConnection.
        get => currentPadsScopeType ?? RuleData?.PadsScope?.Type ?? ScopeType.PlaneConnection;
        set => Set(ref currentPadsScopeType, value);
    }

    public PlaneClearance()
    {
        SupportedScopeGroups.Add(ScopeGroupType.Net);
        RegisterDisplayProperty(nameof(ClearanceDisplayValue), () => ClearanceDisplayValue);
    }

    public override bool AllowEmpty => false;

    
    [OverviewProperty("Clearance", 0)]
    [ExportProperty("Clearance", "Clearance", null, 0, true)]
    public LengthValue Clearance
    {
        get => GetPropertyValue(data => data.Clearance);
        // The display value is reset on commit rather than at once, so it is rebuilt from the data
        // as it stands after the transaction.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues(data => data.Clearance, value, "Clearance", true);

            EditingService.ExecuteOnCommit(this, obj =>
            {
                obj.ResetClearanceDisplayValue();
            });
        });
    }
    

    
    /// <summary>
    /// Yields true if any returned value is flagged as changed, and false when GetPropertyValues
    /// returns null.
    /// </summary>
    public bool IsClearanceChanged => GetPropertyValues(data => data.IsClearanceChanged)?.Any(x => x) ?? false;

    public string ClearanceTitle => "Clearance";
    
    /// <summary>
    /// Cached until ResetClearanceDisplayValue clears the field, after which the next read builds a
    /// new instance.
    /// </summary>
    public DisplayValue ClearanceDisplayValue => clearanceDisplayValue ?? (clearanceDisplayValue = new DisplayValue(this, ClearanceFrom, ClearanceTo, nameof(ClearanceDisplayValue)));
    protected void ResetClearanceDisplayValue()
    {
        clearanceDisplayValue = null;
        OnPropertyChanged(nameof(ClearanceDisplayValue));
        OnDisplayValueReset();
    }

    /// <summary>
    /// The range bounds come from the same value set, so a single value gives an equal From and To.
    /// </summary>
    public LengthValue? ClearanceFrom => GetPropertyValues(data => data.Clearance)?.Min();
    public LengthValue? ClearanceTo => GetPropertyValues(data => data.Clearance)?.Max();
    
    
    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);
        OnPropertyChanged(nameof(Clearance));
        ResetClearanceDisplayValue();
        OnPropertyChanged(nameof(CurrentDataClearance));
    }

    public override void ResetDisplayValues()
    {
        // The try/finally makes sure the batch is always ended, even if the reset throws.
        BeginDisplayValueBatchReset();
        try
        {
            ResetClearanceDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }
    public override bool IsChanged => IsClearanceChanged;
    
    
    public IScopeData PadsScope
    {
        get => RuleData?.PadsScope;
        set
        {
            // Returning early on an equal scope avoids writing to the rule data when nothing has
            // changed.
            if (Equals(PadsScope, value))
                return;

            SetProperty(RuleData, value, o => o.PadsScope);
        }
    }
    
    public string PadsScopeStr
    {
        get => intPadsScopeStr;
        set => Set(ref intPadsScopeStr, value, nameof(PadsScopeStr));
    }
    

    protected override void OnCurrentRuleChanged()
    {
        // Keeps the scope name text in step with the newly current rule; a missing scope gives a
        // null name.
        PadsScopeStr = PadsScope?.Name;
        OnPropertyChanged(nameof(PadsScope));
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }
    

    public LengthValue CurrentDataClearance
    {
        get => GetPropertyValue(data => data.Clearance);
        // Unlike Clearance, this setter writes through SetPropertyValue, the single-value setter,
        // but it also defers the display value reset to commit.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.Clearance, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetClearanceDisplayValue());
        });
    }

    public override string Name => "PlaneClearance";
    public override string Title => "Power Plane Clearance";
    public override RuleClassType RuleClassType => RuleClassType.Clearance;
}
