/*
 * A plane and pad connection rule model with a single percent setting, NeckDown, which also
 * supports the pads scope group. Initialize registers the footprint and layer scopes and the raw
 * NeckDown value, compared with ==. The display value shows a range, built from the minimum and
 * maximum of the NeckDown values gathered across the data. The NeckDown setter writes every value
 * inside a transaction and rebuilds the display only on commit. PadsScope reads and writes the
 * scope on RuleData, and OnCurrentRuleChanged copies its name into PadsScopeStr.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Dimensional.QuantityConverters;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    
    /// <summary>
    /// The pads scope group named here is also added to SupportedScopeGroups in the constructor.
    /// </summary>
    [ExportRule("SMDNeckDown", "SMD Neck-Down", RuleClassType.PlanePadConnections, new[] { ScopeGroupType.Pads })]
    public class SMDNeckDown : BaseRule<SMDNeckDownData>
    {
        
        protected override void Initialize()
        {
            
            
            RegisterCompatibleProperty("Footprints", "Footprints", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint),
                true);
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Layer),
                true);
            // NeckDown is passed as the raw value with no converter, unlike the boolean settings
            // in the entry rule.
            RegisterCompatibleProperty("NeckDown", NeckDownTitle, x => GetDataValue(x, d => d.NeckDown),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.NeckDown == data2.NeckDown));
        }

        
        // Each read builds a new list holding Pad and Net, so callers can change their copy
        // without affecting the rule.
        public List<ScopeType> AvailableScopes => new List<ScopeType> { ScopeType.Pad, ScopeType.Net };

        public SMDNeckDown()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Pads);
            RegisterDisplayProperty(nameof(NeckDownDisplayValue), () => NeckDownDisplayValue);
        }

		[OverviewProperty("Neck-Down", 0)]
        [ExportProperty(nameof(NeckDown), "Neck-Down")]
        public RelativePercentValue NeckDown
        {
            get
            {
                // There is no check here for disagreeing values; a mixed selection shows up
                // through NeckDownFrom and NeckDownTo instead.
                return GetPropertyValue<RelativePercentValue>(data => data.NeckDown, nameof(NeckDown));
            }
            set
            {
                EditingService.DoInTransaction(() => 
                {
                    // The plural SetPropertyValues writes the value to the whole set of data
                    // records. The display reset waits for commit so that it sees the written
                    // values.
                    SetPropertyValues<RelativePercentValue>(data => data.NeckDown, value, nameof(NeckDown));
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetNeckDownDisplayValue());
                }); 
            }
        }
        
        public bool IsNeckDownChanged
        {
            get
            {
                var isChanged = GetPropertyValues<bool>(data => data.IsNeckDownChanged, nameof(IsNeckDownChanged));
                return isChanged != null ? isChanged.Any(x => x) : false;
            }
        }

        public string NeckDownTitle 
        { 
            get { return "Neck-Down"; } 
        }

        private DisplayValue neckDownDisplayValue;

        public DisplayValue NeckDownDisplayValue
        {
            // The range comes from the lowest and highest gathered values. For example, values a <
            // b give From = a and To = b, while identical values give From equal to To.
            get { return neckDownDisplayValue ?? (neckDownDisplayValue = new DisplayValue(this, this.NeckDownFrom, this.NeckDownTo, nameof(NeckDownDisplayValue))); }
        }

        protected void ResetNeckDownDisplayValue()
        {
            neckDownDisplayValue = null;
            OnPropertyChanged(nameof(NeckDownDisplayValue));
            OnDisplayValueReset();
        }

        
        public RelativePercentValue? NeckDownFrom
        {
            get
            {
                var values = GetPropertyValues<RelativePercentValue>(data => data.NeckDown, nameof(NeckDownFrom));
                // The result is null when no collection comes back, and otherwise the smallest
                // value.
                return values == null ? null : (RelativePercentValue?)values.Min();
            }
        }
        
        public RelativePercentValue? NeckDownTo
        {
            get
            {
                var values = GetPropertyValues<RelativePercentValue>(data => data.NeckDown, nameof(NeckDownTo));
                // The result is null when no collection comes back, and otherwise the largest
                // value.
                return values == null ? null : (RelativePercentValue?)values.Max();
            }
        }

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            
            OnPropertyChanged(nameof(NeckDown));
            ResetNeckDownDisplayValue();

            // CurrentDataNeckDown reads the same field, so it is raised alongside NeckDown.
            OnPropertyChanged(nameof(CurrentDataNeckDown));
        }

        public override void ResetDisplayValues()
        {
            // The finally block keeps the batch end paired with its begin even if the reset
            // throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetNeckDownDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        
        public override bool IsChanged
        {
            get
            {
                return IsNeckDownChanged;
            }
        }

        
        
        public IScopeData PadsScope
        {
            // The getter returns null when there is no RuleData. An equal value returns early, so
            // SetProperty is not called for a no-op assignment.
            get => RuleData?.PadsScope;
            set
            {
                if (Equals(PadsScope, value)) 
                    return;

                SetProperty(RuleData, value, o => o.PadsScope);
            }
        }

        // This is assigned from PadsScope's name in OnCurrentRuleChanged, and it is null when no
        // pads scope is set.
        private string intPadsScopeStr;
        public string PadsScopeStr
        {
            get { return intPadsScopeStr; }
            set { Set(ref intPadsScopeStr, value); }
        }

        protected override void OnCurrentRuleChanged()
        {
            // The scope name is copied first, and then PadsScope and the scope parts are announced
            // for the newly current rule.
            PadsScopeStr = PadsScope?.Name;
            OnPropertyChanged(nameof(PadsScope));
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        // This reads and writes one value through the singular accessors, and the display reset
        // waits for the transaction to commit.
        public RelativePercentValue CurrentDataNeckDown
        {
            get { return GetPropertyValue<RelativePercentValue>(data => data.NeckDown, nameof(CurrentDataNeckDown)); }
            set
            {
                EditingService.DoInTransaction(() => 
                {
                    SetPropertyValue<RelativePercentValue>(data => data.NeckDown, value, nameof(CurrentDataNeckDown));
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetNeckDownDisplayValue());
                }); 
            }
        }
        // These values must stay equal to the ExportRule arguments on the class.
        public override string Name => "SMDNeckDown";
        public override string Title => "SMD Neck-Down";
        public override RuleClassType RuleClassType => RuleClassType.PlanePadConnections;
    }
}
