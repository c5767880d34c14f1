/*
 * A routing rule model that exposes three boolean settings, AnyAngel, Corner and Side, over the
 * values gathered from the underlying SMDEntryData records. Each setting has the same set of
 * parts: a tri-state aggregate property, a changed flag, a title, a lazily cached DisplayValue and
 * a reset method. Initialize registers compatibility entries for the footprint and layer scopes
 * and the three booleans, which BoolConverter formats and plain equality compares. When data
 * changes, NotifyPropertiesChanged re-raises every property and drops the cached display values,
 * so the next read rebuilds them. The CurrentData* properties write one value inside an editing
 * transaction and defer the display reset until commit.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.CustomEditors;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The name, title and class type given here are repeated by the Name, Title and RuleClassType
    /// overrides at the bottom of the class, so changing one means changing the other.
    /// </summary>
    [ExportRule("SMDEntry", "SMD Entry", RuleClassType.Routing)]    
    public class SMDEntry : BaseRule<SMDEntryData>
    {
        
        protected override void Initialize()
        {
            
            
            // Each registration pairs a formatter, which reads a value out of the data through
            // GetDataValue, with a comparer for two data items; only the two scope entries pass
            // the extra trailing true argument.
            RegisterCompatibleProperty("Footprints", "Footprints", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint),
                true);
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Layer),
                true);
            // The key "AnyAngel" is spelled as the data field is, while the displayed title comes
            // from AnyAngelTitle, which returns "Angle".
            RegisterCompatibleProperty("AnyAngel", AnyAngelTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.AnyAngel)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.AnyAngel == data2.AnyAngel));

            RegisterCompatibleProperty("Corner", CornerTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.Corner)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Corner == data2.Corner));

            RegisterCompatibleProperty("Side", SideTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.Side)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Side == data2.Side));
        }

        public SMDEntry()
        {
            // The registered lambdas call the lazy getters only when invoked, so registering here
            // builds no DisplayValue yet.
            RegisterDisplayProperty(nameof(AnyAngelDisplayValue), () => AnyAngelDisplayValue);
            RegisterDisplayProperty(nameof(CornerDisplayValue), () => CornerDisplayValue);
            RegisterDisplayProperty(nameof(SideDisplayValue), () => SideDisplayValue);
        }

        /// <summary>
        /// The numeric arguments run 0, 1 and 2 across AnyAngel, Corner and Side, and the export
        /// attributes follow the same sequence.
        /// </summary>
        [OverviewProperty("Angle", 0)]
        [ExportProperty(nameof(AnyAngel), "Angle")]
        public bool? AnyAngel
        {
            get
            {
                // A disagreeing set of values yields null, so a mixed selection reads as
                // indeterminate. For example, values {true, false} give null, while {true, true}
                // fall through to GetPropertyValue. Only an explicit false result from
                // AllBoolHaveSameValues takes this branch.
                if (AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.AnyAngel, nameof(AnyAngel))) == false)
                    return null;
                return GetPropertyValue<bool>(data => data.AnyAngel, nameof(AnyAngel));
            }
            set
            {
                // Assigning null, such as an indeterminate checkbox state, writes nothing and
                // leaves every value as it was.
                if (value.HasValue)
                    SetPropertyValues<bool>(data => data.AnyAngel, value.Value, nameof(AnyAngel));
            }
        }

        
        public bool IsAnyAngelChanged
        {
            get
            {
                var isChanged = GetPropertyValues<bool>(data => data.IsAnyAngelChanged, nameof(IsAnyAngelChanged));
                // A null collection counts as unchanged; otherwise a single true flag among the
                // entries is enough.
                return isChanged != null ? isChanged.Any(x => x) : false;
            }
        }

        public string AnyAngelTitle 
        { 
            get { return "Angle"; } 
        }

        private DisplayValue anyAngelDisplayValue;

        public DisplayValue AnyAngelDisplayValue
        {
            // The DisplayValue is built from AnyAngel on first read and then kept, so it reflects
            // the value at build time until ResetAnyAngelDisplayValue clears it.
            get { return anyAngelDisplayValue ?? (anyAngelDisplayValue = new DisplayValue(this, this.AnyAngel, nameof(AnyAngelDisplayValue))); }
        }

        protected void ResetAnyAngelDisplayValue()
        {
            // The cache is cleared before the notification is raised, so a listener that re-reads
            // AnyAngelDisplayValue gets a freshly built value instead of the stale one.
            anyAngelDisplayValue = null;
            OnPropertyChanged(nameof(AnyAngelDisplayValue));
            OnDisplayValueReset();
        }

        [OverviewProperty("Corner", 1)]
        [ExportProperty(nameof(Corner), "Corner", null, 1)]
        public bool? Corner
        {
            get
            {
                if (AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.Corner, nameof(Corner))) == false)
                    return null;
                return GetPropertyValue<bool>(data => data.Corner, nameof(Corner));
            }
            set
            {
                if (value.HasValue)
                    SetPropertyValues<bool>(data => data.Corner, value.Value, nameof(Corner));
            }
        }
        
        public bool IsCornerChanged
        {
            get
            {
                var isChanged = GetPropertyValues<bool>(data => data.IsCornerChanged, nameof(IsCornerChanged));
                return isChanged != null ? isChanged.Any(x => x) : false;
            }
        }

        public string CornerTitle 
        { 
            get { return "Corner"; } 
        }

        private DisplayValue cornerDisplayValue;

        public DisplayValue CornerDisplayValue
        {
            get { return cornerDisplayValue ?? (cornerDisplayValue = new DisplayValue(this, this.Corner, nameof(CornerDisplayValue))); }
        }

        protected void ResetCornerDisplayValue()
        {
            cornerDisplayValue = null;
            OnPropertyChanged(nameof(CornerDisplayValue));
            OnDisplayValueReset();
        }

        [OverviewProperty("Side", 2)]
        [ExportProperty(nameof(Side), "Side", null, 2)]
        public bool? Side
        {
            get
            {
                if (AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.Side, nameof(Side))) == false)
                    return null;
                return GetPropertyValue<bool>(data => data.Side, nameof(Side));
            }
            set
            {
                if (value.HasValue)
                    SetPropertyValues<bool>(data => data.Side, value.Value, nameof(Side));
            }
        }
        
        public bool IsSideChanged
        {
            get
            {
                var isChanged = GetPropertyValues<bool>(data => data.IsSideChanged, nameof(IsSideChanged));
                return isChanged != null ? isChanged.Any(x => x) : false;
            }
        }

        public string SideTitle 
        { 
            get { return "Side"; } 
        }

        private DisplayValue sideDisplayValue;

        public DisplayValue SideDisplayValue
        {
            get { return sideDisplayValue ?? (sideDisplayValue = new DisplayValue(this, this.Side, nameof(SideDisplayValue))); }
        }

        protected void ResetSideDisplayValue()
        {
            sideDisplayValue = null;
            OnPropertyChanged(nameof(SideDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// The base runs first, then each aggregate property is raised and its display value
        /// rebuilt. The CurrentData* properties are raised last because they read the same data
        /// fields.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            
            OnPropertyChanged(nameof(AnyAngel));
            ResetAnyAngelDisplayValue();
            OnPropertyChanged(nameof(Corner));
            ResetCornerDisplayValue();
            OnPropertyChanged(nameof(Side));
            ResetSideDisplayValue();

            OnPropertyChanged(nameof(CurrentDataAnyAngel));
            OnPropertyChanged(nameof(CurrentDataCorner));
            OnPropertyChanged(nameof(CurrentDataSide));
        }

        public override void ResetDisplayValues()
        {
            // The finally block guarantees that EndDisplayValueBatchReset pairs with
            // BeginDisplayValueBatchReset even if one of the resets throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetAnyAngelDisplayValue();
                ResetCornerDisplayValue();
                ResetSideDisplayValue();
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
                // The rule counts as changed when any of the three settings reports a change.
                return IsAnyAngelChanged || IsCornerChanged || IsSideChanged;
            }
        }

        /// <summary>
        /// Only the scope parts are refreshed here; the boolean properties are re-raised in
        /// NotifyPropertiesChanged instead.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        
        
        /// <summary>
        /// Unlike AnyAngel, this property uses the singular GetPropertyValue and SetPropertyValue.
        /// The write runs inside a transaction, and the display reset is queued to run only when
        /// that transaction commits.
        /// </summary>
        public bool CurrentDataAnyAngel
        {
            get { return GetPropertyValue<bool>(data => data.AnyAngel, nameof(CurrentDataAnyAngel)); }
            set 
            { 
                EditingService.DoInTransaction(() => 
                {
                    SetPropertyValue<bool>(data => data.AnyAngel, value, nameof(CurrentDataAnyAngel));
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetAnyAngelDisplayValue());
                }); 
            }
        }

        /// <summary>
        /// Follows the same transaction-then-commit pattern as CurrentDataAnyAngel, for the Corner
        /// field.
        /// </summary>
        public bool CurrentDataCorner
        {
            get { return GetPropertyValue<bool>(data => data.Corner, nameof(CurrentDataCorner)); }
            set 
            { 
                EditingService.DoInTransaction(() => 
                {
                    SetPropertyValue<bool>(data => data.Corner, value, nameof(CurrentDataCorner));
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetCornerDisplayValue());
                }); 
            }
        }

        /// <summary>
        /// Follows the same pattern, for the Side field.
        /// </summary>
        public bool CurrentDataSide
        {
            get { return GetPropertyValue<bool>(data => data.Side, nameof(CurrentDataSide)); }
            set 
            { 
                EditingService.DoInTransaction(() => 
                {
                    SetPropertyValue<bool>(data => data.Side, value, nameof(CurrentDataSide));
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetSideDisplayValue());
                }); 
            }
        }

        /// <summary>
        /// These values must stay equal to the ExportRule attribute arguments on the class.
        /// </summary>
        public override string Name => "SMDEntry";
        public override string Title => "SMD Entry";
        public override RuleClassType RuleClassType => RuleClassType.Routing;
    }
}
