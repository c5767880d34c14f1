using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;


namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("SolderMaskExpansion", "Solder Mask Expansion", RuleClassType.Manufacturing, new[] { ScopeGroupType.Polygon })]
public class SolderMaskExpansion : BaseRule<SolderMaskExpansionData>
{
    protected override void OnPropertySet(string callerName)
    {
        if (callerName == nameof(CurrentDataTop) || callerName == nameof(CurrentDataTopAndBottomLinked))
        {
            if (CurrentDataTopAndBottomLinked)
            {
                CurrentDataBottom = CurrentDataTop;
            }
        }
        if (callerName == nameof(CurrentDataTentingTop) || callerName == nameof(CurrentDataTopAndBottomLinked))
        {
            if (CurrentDataTopAndBottomLinked)
            {
                CurrentDataTentingBottom = CurrentDataTentingTop;
            }
        }
    }

    protected override void Initialize()
    {
        RegisterCompatibleProperty("Footprints", "Footprints", 
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint));

        RegisterCompatibleProperty("Layers", "Layers", 
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Layer));

        RegisterCompatibleProperty(nameof(Top), TopTitle, 
            x => GetDataValue(x, d => d.Top),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Top == data2.Top),
            false);

        RegisterCompatibleProperty(nameof(Bottom), BottomTitle, 
            x => GetDataValue(x, d => d.Bottom),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Bottom == data2.Bottom),
            false);

        RegisterCompatibleProperty(nameof(FromHoleEdge), FromHoleEdgeTitle, 
            x => GetDataValue(x, d => BoolConverter.Convert(d.FromHoleEdge)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.FromHoleEdge == data2.FromHoleEdge),
            false);

        RegisterCompatibleProperty(nameof(TentingTop), "Tented Top", 
            x => GetDataValue(x, d => BoolConverter.Convert(d.TentingTop)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.TentingTop == data2.TentingTop),
            false);

        RegisterCompatibleProperty(nameof(TentingBottom), "Tented Bottom", 
            x => GetDataValue(x, d => BoolConverter.Convert(d.TentingBottom)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.TentingBottom == data2.TentingBottom),
            false);

        RegisterDisplayProperty(nameof(TentingTopDisplayValue), () => TentingTopDisplayValue);

        RegisterDisplayProperty(nameof(TentingBottomDisplayValue), () => TentingBottomDisplayValue);

    }

    #region Compatible Properties

    [OverviewProperty("Tented Top", 2)]
    public bool? TentingTop
    {
        get
        {
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.TentingTop, nameof(TentingTop)))) return null;
            return GetPropertyValue<bool>(data => data.TentingTop, nameof(TentingTop));
        }
        set
        {
            if (!value.HasValue) return;
            SetPropertyValues(data => data.TentingTop, value.Value, nameof(TentingTop));
        }
    }
    
    public bool IsTentingTopChanged => GetPropertyValues<bool>(data => data.IsTentingTopChanged, nameof(IsTentingTopChanged))?.Any(x => x) ?? false;


    private DisplayValue tentingTopDisplayValue;

    public DisplayValue TentingTopDisplayValue => tentingTopDisplayValue ??= new DisplayValue(this, TentingTop, nameof(TentingTopDisplayValue));

    protected void ResetTentingTopDisplayValue()
    {
        tentingTopDisplayValue = null;
        this.OnPropertyChanged(nameof(TentingTopDisplayValue));
        OnDisplayValueReset();
    }

        
    [OverviewProperty("Tented Bottom", 2)]
    public bool? TentingBottom
    {
        get
        {
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.TentingBottom, nameof(TentingBottom)))) return null;
            return GetPropertyValue<bool>(data => data.TentingBottom, nameof(TentingBottom));
        }
        set
        {
            if (!value.HasValue) return;
            SetPropertyValues(data => data.TentingBottom, value.Value, nameof(TentingBottom));
        }
    }
    
    public bool IsTentingBottomChanged => GetPropertyValues<bool>(data => data.IsTentingBottomChanged, nameof(IsTentingBottomChanged))?.Any(x => x) ?? false;


    private DisplayValue tentingBottomDisplayValue;

    public DisplayValue TentingBottomDisplayValue => tentingBottomDisplayValue ??= new DisplayValue(this, TentingBottom, nameof(TentingBottomDisplayValue));

    protected void ResetTentingBottomDisplayValue()
    {
        tentingBottomDisplayValue = null;
        this.OnPropertyChanged(nameof(TentingBottomDisplayValue));
        OnDisplayValueReset();
    }

    #endregion Compatible Properties

    #region Current data properties

    public bool CurrentDataTopAndBottomLinked
    {
        get => GetPropertyValue<bool>(data => data.TopAndBottomLinked, nameof(CurrentDataTopAndBottomLinked));
        set => EditingService.DoInTransaction(() =>
        {
            if (SetPropertyValue(data => data.TopAndBottomLinked, value, nameof(CurrentDataTopAndBottomLinked)) && value)
            {
                SetPropertyValue(data => data.TentingBottom, CurrentDataTentingTop, nameof(CurrentDataTentingBottom));
            }
        });
    }

    public bool CurrentDataTentingTop
    {
        get => GetPropertyValue<bool>(data => data.TentingTop, nameof(CurrentDataTentingTop));
        set => EditingService.DoInTransaction(() =>
        {
            if (SetPropertyValue(data => data.TentingTop, value, nameof(CurrentDataTentingTop)) && CurrentDataTopAndBottomLinked)
            {
                SetPropertyValue(data => data.TentingBottom, value, nameof(CurrentDataTentingBottom));
            }
        });
    }

    public bool CurrentDataTentingBottom
    {
        get => GetPropertyValue<bool>(data => data.TentingBottom, nameof(CurrentDataTentingBottom));
        set => SetPropertyValue(data => data.TentingBottom, value, nameof(CurrentDataTentingBottom));
    }
    #endregion //Current data properties

    public SolderMaskExpansion()
    {
        SupportedScopeGroups.Add(ScopeGroupType.Polygon);
        RegisterDisplayProperty(nameof(TopDisplayValue), () => TopDisplayValue);
        RegisterDisplayProperty(nameof(BottomDisplayValue), () => BottomDisplayValue);
        RegisterDisplayProperty(nameof(FromHoleEdgeDisplayValue), () => FromHoleEdgeDisplayValue);
    }

    public override bool AllowEmpty => false;

    #region Compatible properties

    [OverviewProperty("Top", 0)]
    [ExportProperty(nameof(Top), "Top", null, 0, true)]
    public LengthValue Top
    {
        get => GetPropertyValue<LengthValue>(data => data.Top, nameof(Top));
        set => EditingService.DoInTransaction(() =>
			{
            SetPropertyValues(data => data.Top, value, nameof(Top));
            EditingService.ExecuteOnCommit(this, rule => rule.ResetTopDisplayValue());
         });
    }
    public bool IsTopChanged => GetPropertyValues<bool>(data => data.IsTopChanged, nameof(IsTopChanged))?.Any(x => x) ?? false;
    public string TopTitle => "Top";

    private DisplayValue topDisplayValue;
    public DisplayValue TopDisplayValue => topDisplayValue ??= new DisplayValue(this, TopFrom, TopTo, nameof(TopDisplayValue));

    protected void ResetTopDisplayValue()
    {
        topDisplayValue = null;
        this.OnPropertyChanged(nameof(TopDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? TopFrom => GetPropertyValues<LengthValue>(data => data.Top, nameof(TopFrom))?.Min();
    public LengthValue? TopTo => GetPropertyValues<LengthValue>(data => data.Top, nameof(TopTo))?.Max();

    [OverviewProperty("Bottom", 1)]
    [ExportProperty(nameof(Bottom), "Bottom", null, 1, true)]
    public LengthValue Bottom
    {
        get => GetPropertyValue<LengthValue>(data => data.Bottom, nameof(Bottom));
        set => EditingService.DoInTransaction(() =>
			{
            SetPropertyValues(data => data.Bottom, value, nameof(Bottom));
            EditingService.ExecuteOnCommit(this, rule => rule.ResetBottomDisplayValue());
         });
    }
    public bool IsBottomChanged => GetPropertyValues<bool>(data => data.IsBottomChanged, nameof(IsBottomChanged))?.Any(x => x) ?? false;
    public string BottomTitle => "Bottom";

    private DisplayValue bottomDisplayValue;
    public DisplayValue BottomDisplayValue => bottomDisplayValue ??= new DisplayValue(this, BottomFrom, BottomTo, nameof(BottomDisplayValue));

    protected void ResetBottomDisplayValue()
    {
        bottomDisplayValue = null;
        this.OnPropertyChanged(nameof(BottomDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? BottomFrom => GetPropertyValues<LengthValue>(data => data.Bottom, nameof(BottomFrom))?.Min();
    public LengthValue? BottomTo => GetPropertyValues<LengthValue>(data => data.Bottom, nameof(BottomTo))?.Max();

    [OverviewProperty("From edge", 2)]
    [ExportProperty(nameof(FromHoleEdge), "From edge", null, 2, true)]
    public bool? FromHoleEdge
    {
        get
        {
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.FromHoleEdge, nameof(FromHoleEdge)))) return null;
            return GetPropertyValue<bool>(data => data.FromHoleEdge, nameof(FromHoleEdge));
        }
        set
        {
            if (!value.HasValue) return;
            SetPropertyValues(data => data.FromHoleEdge, value.Value, nameof(FromHoleEdge));
        }
    }

    public bool IsFromHoleEdgeChanged => GetPropertyValues<bool>(data => data.IsFromHoleEdgeChanged, nameof(IsFromHoleEdgeChanged))?.Any(x => x) ?? false;

    public string FromHoleEdgeTitle => "From edge";

    private DisplayValue fromHoleEdgeDisplayValue;

    public DisplayValue FromHoleEdgeDisplayValue => fromHoleEdgeDisplayValue ??= new DisplayValue(this, FromHoleEdge, nameof(FromHoleEdgeDisplayValue));

    protected void ResetFromHoleEdgeDisplayValue()
    {
        fromHoleEdgeDisplayValue = null;
        this.OnPropertyChanged(nameof(FromHoleEdgeDisplayValue));
        OnDisplayValueReset();
    }
		
	protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            this.OnPropertyChanged(nameof(Top));
            ResetTopDisplayValue();
            this.OnPropertyChanged(nameof(Bottom));
            ResetBottomDisplayValue();
            this.OnPropertyChanged(nameof(FromHoleEdge));
            ResetFromHoleEdgeDisplayValue();
            this.OnPropertyChanged(nameof(CurrentDataTop));
            this.OnPropertyChanged(nameof(CurrentDataBottom));
            this.OnPropertyChanged(nameof(CurrentDataFromHoleEdge));
            NotifyPropertiesChangedImpl();
        }

        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetTopDisplayValue();
                ResetBottomDisplayValue();
                ResetFromHoleEdgeDisplayValue();
                ResetDisplayValuesImpl();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsTopChanged || IsBottomChanged || IsFromHoleEdgeChanged || IsTentingTopChanged || IsTentingBottomChanged;

    #endregion Compatible properties
            
    #region Current data properties

    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }


    public LengthValue CurrentDataTop
    {
        get => GetPropertyValue<LengthValue>(data => data.Top, nameof(CurrentDataTop));
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.Top, value, nameof(CurrentDataTop));
            EditingService.ExecuteOnCommit(this, x => x.ResetTopDisplayValue());
        });    
    }

    public LengthValue CurrentDataBottom
    {
        get => GetPropertyValue<LengthValue>(data => data.Bottom, nameof(CurrentDataBottom));
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.Bottom, value, nameof(CurrentDataBottom));
            EditingService.ExecuteOnCommit(this, x => x.ResetBottomDisplayValue());
        });    
    }

    public bool CurrentDataFromHoleEdge
    {
        get => GetPropertyValue<bool>(data => data.FromHoleEdge, nameof(CurrentDataFromHoleEdge));
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.FromHoleEdge, value, nameof(CurrentDataFromHoleEdge));
            EditingService.ExecuteOnCommit(this, x => x.ResetFromHoleEdgeDisplayValue());
        });    
    }
    #endregion //Current data properties

    private void NotifyPropertiesChangedImpl()
    {
        OnPropertyChanged(nameof(CurrentDataTopAndBottomLinked));
        OnPropertyChanged(nameof(CurrentDataTentingTop));
        OnPropertyChanged(nameof(CurrentDataTentingBottom));
        ResetTentingTopDisplayValue();
        ResetTentingBottomDisplayValue();
    }
    
    private void ResetDisplayValuesImpl()
    {
        ResetTentingTopDisplayValue();
        ResetTentingBottomDisplayValue();
    }

    public override string Name => "SolderMaskExpansion";

    public override string Title => "Solder Mask Expansion";

    public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
}
