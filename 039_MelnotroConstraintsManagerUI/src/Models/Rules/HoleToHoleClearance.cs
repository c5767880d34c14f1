/*
 * Models a hole-to-hole clearance rule for the editing UI. It exposes a length clearance and a
 * stacked micro-via flag over the rule data items being edited, plus a "measure to" target scope
 * for the rule's second side. Multi-item getters merge values: clearance becomes a min/max range,
 * and the flag becomes null when the items disagree. Setters write inside an EditingService
 * transaction and drop the cached DisplayValue on commit, so the next read rebuilds it from the
 * committed data. NotifyPropertiesChanged and ResetDisplayValues are the two paths that refresh
 * every bound property and cache together.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using Abstractions;
    using Abstractions.DataModel;
    using Melnotro.ConstraintsManager.Del;
    using Common;
    using Data.Dimensional;
    using Definitions;
    using Definitions.Classes;
    using Helpers;
    using Implementation.Attributes;
    using Implementation.Rules;
    using Implementation.Scopes;
    using Infrastructure.Attributes;
    using Presenters;
    using ValueConverters;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The name, title and class given here match the Name, Title and RuleClassType overrides at
    /// the end of the class.
    /// </summary>
    [ExportRule("HoleToHoleClearance", "Hole To Hole Clearance", RuleClassType.Clearance)]
    public class HoleToHoleClearance : BaseRule<HoleToHoleClearanceData>, IBinaryRule
    {
        #region Fields
        /// <summary>
        /// Built lazily from ClearanceFrom and ClearanceTo; ResetClearanceDisplayValue sets it to
        /// null so the next read rebuilds it.
        /// </summary>
        private DisplayValue clearanceDisplayValue;
        private DisplayValue allowStackedMicroViaDisplayValue;

        /// <summary>
        /// Backing text for MeasureToStr; OnCurrentRuleChanged fills it from the target's name.
        /// </summary>
        private string intMeasureToStr;
        /// <summary>
        /// Null means no explicit choice, so CurrentMeasureToType falls back to the rule data's
        /// target type or the first available scope.
        /// </summary>
        private ScopeType? currentMeasureToType;
        /// <summary>
        /// Filled on the first read of AvailableScopes and kept for the life of the instance.
        /// </summary>
        private List<ScopeType> availableScopes;
        #endregion Fields

        #region Free Methods
        /// <summary>
        /// Each registration pairs a property name and title with a reader for one data item and an
        /// equality test between two items; the flag is passed through BoolConverter before
        /// display.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Clearance", ClearanceTitle,
                x => GetDataValue(x, d => d.Clearance),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Clearance == data2.Clearance));
            RegisterCompatibleProperty("AllowStackedMicroVia", AllowStackedMicroViaTitle,
                x => GetDataValue(x, d => ValueConverters.BoolConverter.Convert(d.AllowStackedMicroVia)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.AllowStackedMicroVia == data2.AllowStackedMicroVia));
        }

        #endregion Free Methods

        #region Base Overrides
        /// <summary>
        /// Determines if the rule is completed like broken rules (If a rule is simple supports all types of Min, Max Preferred and Note. Otherwise false and multiple values - min, max, preferred and note - are supported.)
        /// </summary>
        public override bool IsSimple
        {
            get { return true; }
        }
        protected override void OnGroupTypeChanged()
        {
            // From-to and sheet-segment groups leave the measure-to type as it is; every other
            // group is mapped to a scope type.
            if ((GroupType != ScopeGroupType.FromToScopes) && (GroupType != ScopeGroupType.SheetSegments))
            {
                var type = GroupType.ToScopeType();
                // A group with no matching scope type also leaves the current measure-to type
                // unchanged.
                if (type == null)
                {
                    return;
                }

                CurrentMeasureToType = type.Value;
            }
        }
        #endregion Base Overrides

        #region Ctor
        public HoleToHoleClearance()
        {
             // Display properties are registered by name with getters, so each read goes through
             // the lazy cache.
             RegisterDisplayProperty("ClearanceDisplayValue", () => ClearanceDisplayValue);
             RegisterDisplayProperty("AllowStackedMicroViaDisplayValue", () => AllowStackedMicroViaDisplayValue);
        }

        public override bool AllowEmpty
        {
            get { return false; }
        }
        #endregion Ctor

        #region Clearance
        /// <summary>
        /// Gets or sets the single value for the hole to hole clearance.
        /// </summary>
        [OverviewProperty("Clearance", 0)]
        [ExportProperty("Clearance", "Clearance")]
        public LengthValue Clearance
        {
            get { return GetPropertyValue(data => data.Clearance, "Clearance"); }
            set
            {
                 // SetPropertyValues writes the value to every edited item. The display reset
                 // waits for commit, so the cached range is rebuilt from the stored values.
                 EditingService.DoInTransaction(() =>
                    {
                        SetPropertyValues(data => data.Clearance, value, "Clearance");
              
        EditingService.ExecuteOnCommit(this, obj =>
                            {
                                obj.ResetClearanceDisplayValue();
                            });
                    });
            }
        }

        public bool IsClearanceChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsClearanceChanged, "IsClearanceChanged");
                // A null result from GetPropertyValues reads as unchanged; otherwise one changed
                // item is enough for true.
                return values?.Any(x => x) ?? false;
            }
        }

        public string ClearanceTitle => "Clearance";

        public DisplayValue ClearanceDisplayValue => clearanceDisplayValue ?? (clearanceDisplayValue = new DisplayValue(this, ClearanceFrom, ClearanceTo));

        /// <summary>
        /// Dropping the cache and raising the change makes bound views read ClearanceDisplayValue
        /// again, which builds a fresh range.
        /// </summary>
        protected void ResetClearanceDisplayValue()
        {
            clearanceDisplayValue = null;
            OnPropertyChanged("ClearanceDisplayValue");
            OnDisplayValueReset();
        }

        public LengthValue? ClearanceFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.Clearance, "ClearanceFrom");
                // The lowest clearance among the items; with items at 0.2 and 0.3, From is 0.2 and
                // ClearanceTo gives 0.3. Null when GetPropertyValues returns null.
                return values?.Min();
            }
        }

        public LengthValue? ClearanceTo
        {
            get
            {
                var values = GetPropertyValues(data => data.Clearance, "ClearanceTo");
                return values?.Max();
            }
        }
        #endregion Clearance
        #region Stacked μVia
        /// <summary>
        /// Gets or sets the single value for true/false stating whether 'stacked micro vias' are allowed or not.
        /// </summary>
        [OverviewProperty("Stacked μVia", 1)]
        [ExportProperty("AllowStackedMicroVia", "Stacked μVia")]
        public bool? AllowStackedMicroVia
        {
            get
            {
                var values = GetPropertyValues(data => data.AllowStackedMicroVia, "AllowStackedMicroVia");
                // Items with true and false give null, which stands for a mixed selection; when
                // all items agree, the shared value is returned.
                return AllBoolHaveSameValues(values) ? GetPropertyValue(data => data.AllowStackedMicroVia, "AllowStackedMicroVia") : (bool?)null;
            }
            set
            {
                // Writing null, such as a mixed value sent back from the view, changes no data.
                if (value != null)
                {
                    // The write and the display reset share one transaction, as for Clearance,
                    // so the display value is reset on commit.
                    EditingService.DoInTransaction(() =>
                    {
                        SetPropertyValues(data => data.AllowStackedMicroVia, value.Value, "AllowStackedMicroVia");
                        EditingService.ExecuteOnCommit(this, obj =>
                        {
                            obj.ResetAllowStackedMicroViaDisplayValue();
                        });
                    });
                }
            }
        }

        public bool IsAllowStackedMicroViaChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsAllowStackedMicroViaChanged, "IsAllowStackedMicroViaChanged");
                return values?.Any(x => x) ?? false;
            }
        }

        public string AllowStackedMicroViaTitle => "Stacked μVia";

        /// <summary>
        /// Built from the merged flag, so a mixed selection gives a display value made from null.
        /// </summary>
        public DisplayValue AllowStackedMicroViaDisplayValue => allowStackedMicroViaDisplayValue ?? (allowStackedMicroViaDisplayValue = new DisplayValue(this, AllowStackedMicroVia));

        protected void ResetAllowStackedMicroViaDisplayValue()
        {
            allowStackedMicroViaDisplayValue = null;
            OnPropertyChanged("AllowStackedMicroViaDisplayValue");
            OnDisplayValueReset();
        }

        #endregion Stacked μVia

        #region Overrides of BaseRule

        /// <summary>
        /// Any data change refreshes both merged properties and their caches, and the single-item
        /// CurrentData properties as well.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged("Clearance");
            ResetClearanceDisplayValue();

            OnPropertyChanged("AllowStackedMicroVia");
            ResetAllowStackedMicroViaDisplayValue();
            OnPropertyChanged("CurrentDataClearance");
            OnPropertyChanged("CurrentDataAllowStackedMicroVia");
        }
        #endregion

        #region Overrides of Rule

        public override void ResetDisplayValues()
        {
            // Begin and End are paired through finally, so the batch is closed even if a reset
            // throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetClearanceDisplayValue();
                ResetAllowStackedMicroViaDisplayValue();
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
                // True when either field has a changed item.
                return IsClearanceChanged ||
                    IsAllowStackedMicroViaChanged;
            }
        }
        #endregion

        #region Binary Rule implementation
        /// <summary>
        /// Gets or sets the 'to' target of the rule.
        /// </summary>
        /// <remarks> Return entire 'Measure To' scope data, not only display name </remarks>
        public IScopeData MeasureTo
        {
            get
            {
                return RuleData?.MeasureTo;
            }
            set
            {
                // An equal value returns early, so SetProperty runs and notifies only on a real
                // change.
                if (Equals(MeasureTo, value))
                    return;

                SetProperty(RuleData, value, o => o.MeasureTo);
            }
        }

        /// <summary>
        /// Gets or sets the editModel 'to' target of the rule as a string.
        /// </summary>
        public string MeasureToStr
        {
            get => intMeasureToStr;
            set
            {
                Set(ref intMeasureToStr, value);
            }
        }

        /// <summary>
        /// Gets description of Measure To scope type
        /// </summary>
        public string CurrentMeasureToTypeDescription
        {
            get
            {
                // Gives no description when there is no target or the target is predefined.
                return MeasureTo == null || MeasureTo.IsPredefined
                           ? string.Empty
                           : EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);
            }
        }

        /// <summary>
        /// Gets or sets the scope type of the scope in Measure To.
        /// </summary>
        public ScopeType CurrentMeasureToType
        {
            // Fallback order is the explicit choice, then the rule data's target type, then the
            // first available scope; an empty scope list gives the default ScopeType.
            get { return (ScopeType)(currentMeasureToType ?? RuleData?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault()); }
            set { SetAndRun(ref currentMeasureToType, value, () => OnPropertyChanged("CurrentMeasureToTypeDescription")); }
        }

        /// <summary>
        /// Gets the scope types available to this rule.
        /// </summary>
        public List<ScopeType> AvailableScopes => availableScopes ?? (availableScopes = ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList());

        /// <summary>
        /// Maps the scope type to its group type, discarding the out value, and accepts it only if
        /// the rule's supported groups contain that group.
        /// </summary>
        private bool IsScopeTypeSupported(ScopeType scopeType)
        {
            var scopeGroupType = scopeType.ToScopeGroupType(out _);
            return SupportedScopeGroups.Contains(scopeGroupType);
        }

        #endregion Binary Rule implementation

        #region Overrides of AbstractRule

        /// <summary>
        /// Called when [current rule changed].
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            // Becomes null when the new current rule has no target.
            MeasureToStr = MeasureTo?.Name;

            OnPropertyChanged("MeasureTo");

            // With no target, the type chosen for the previous rule stays in place.
            if (MeasureTo != null)
            {
                CurrentMeasureToType = MeasureTo.Type;
            }

            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged("CurrentDataScopeParts");
        }
        #endregion



        /// <summary>
        /// current data param
        /// </summary>
        public LengthValue CurrentDataClearance
        {
            get
            {
                return GetPropertyValue(data => data.Clearance, "CurrentDataClearance");
            }
            set
            {
                {
                    // Unlike Clearance, SetPropertyValue writes a single value through the
                    // current-data path, but it uses the same commit-time display reset.
                    EditingService.DoInTransaction(() =>
                        {
                            SetPropertyValue(data => data.Clearance, value, "CurrentDataClearance");
              
        EditingService.ExecuteOnCommit(this, x =>
                                {
                                    x.ResetClearanceDisplayValue();
                                });
                        });
                }
            }
        }

        /// <summary>
        /// current data param
        /// </summary>
        public bool CurrentDataAllowStackedMicroVia
        {
            get
            {
                return GetPropertyValue(data => data.AllowStackedMicroVia, "CurrentDataAllowStackedMicroVia");
            }
            set
            {
                {
                    // Single-value write like CurrentDataClearance. A plain bool setter, so unlike
                    // AllowStackedMicroVia it has no null case to skip.
                    EditingService.DoInTransaction(() =>
                        {
                            SetPropertyValue(data => data.AllowStackedMicroVia, value, "CurrentDataAllowStackedMicroVia");
              
        EditingService.ExecuteOnCommit(this, x =>
                                {
                                    x.ResetAllowStackedMicroViaDisplayValue();
                                });
                        });
                }
            }
        }


        /// <summary>
        /// Gets the name of the rule.
        /// </summary>
        public override string Name => "HoleToHoleClearance";


        /// <summary>
        /// Gets the title of the rule
        /// </summary>
        public override string Title => "Hole To Hole Clearance";

        /// <summary>
        /// Must agree with the class given in the ExportRule attribute.
        /// </summary>
        public override RuleClassType RuleClassType => RuleClassType.Clearance;


    }
}
