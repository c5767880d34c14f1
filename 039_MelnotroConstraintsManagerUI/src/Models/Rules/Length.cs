/*
 * Edits a group of LengthData records as one "Length" rule, where each record holds either a
 * length range (Minimum/Maximum) or a delay range (MinimumDelay/MaximumDelay), chosen by its
 * UseDelayUnits flag. The bulk properties write the same value to every record through
 * SetPropertyValues, while the CurrentData properties go through SetPropertyValue instead. Setters
 * for the four range values run inside an EditingService transaction and rebuild their cached
 * DisplayValue on commit. Each DisplayValue is built lazily from the smallest and largest value
 * across the records, and is cleared again by the Reset methods, NotifyPropertiesChanged or
 * ResetDisplayValues. Initialize registers comparers that look only at the values of the active
 * unit, and OnPropertiesSet switches that unit to match whichever field was edited.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.DisplayValueManager.Abstract;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;
using IRuleData = Melnotro.ConstraintsManager.Abstractions.IRuleData;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The three scope groups listed here are the same ones the constructor adds to
    /// SupportedScopeGroups, so a change to one list should be made in the other too.
    /// </summary>
    [ExportRule("Length", "Length", RuleClassType.HighSpeed , ScopeGroupType.ObjectKindConstraints, ScopeGroupType.LayersConstraints, ScopeGroupType.NetConstraints)]
    public class Length : BaseRule<LengthData>
    {
        protected override void Initialize()
        {
            // Layers are shown through FormatScopesData and compared through CompareScopesData,
            // both limited to ScopeType.Layer.
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue<string>(x, d => FormatScopesData(d,ScopeType.Layer)), (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
            // The flag is compared on its own, so two records that differ only in unit mode still
            // count as different for this property.
            RegisterCompatibleProperty(nameof(UseDelayUnits), UseDelayUnitsTitle, x => GetDataValue<string>(x, d => BoolConverter.Convert(d.UseDelayUnits)), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseDelayUnits == data2.UseDelayUnits));
            
            // The getter reports the minimum of whichever unit is active, and the comparer applies
            // the same rule.
            RegisterCompatibleProperty(nameof(Minimum), MinimumTitle, GetMinimumDataValue, (d1, d2) => CompareValues(d1, d2));

            RegisterCompatibleProperty(nameof(Maximum), MaximumTitle, GetMaximumDataValue, (d1, d2) => CompareValues(d1, d2, maximum: true));

            RegisterDisplayProperty(nameof(UseDelayUnitsDisplayValue), () => UseDelayUnitsDisplayValue);
        }

        /// <summary>
        /// Returns UndefinedValue for anything that is not LengthData. Otherwise it returns the
        /// field for the active unit, so a record in delay mode reports MinimumDelay even when its
        /// Minimum is set.
        /// </summary>
        private object GetMinimumDataValue(IRuleData ruleData)
        {
            if (ruleData is not LengthData lengthData)
                return UndefinedValue;

            return lengthData.UseDelayUnits ? lengthData.MinimumDelay : lengthData.Minimum;
        }
        private object GetMaximumDataValue(IRuleData ruleData)
        {
            if (ruleData is not LengthData lengthData)
                return UndefinedValue;

            return lengthData.UseDelayUnits ? lengthData.MaximumDelay : lengthData.Maximum;
        }

        /// <summary>
        /// Records in different unit modes never match, even if their numbers agree. Only the
        /// active unit's field is compared. For example, with both records in length mode and equal
        /// Minimum, the result is true even when their MinimumDelay values differ.
        /// </summary>
        private bool CompareValues(IRuleData ruleData1, IRuleData ruleData2, bool maximum = false)
        {
            if (!IsPassedDataCorrect(ruleData1, ruleData2, out LengthData data1, out LengthData data2))
                return false;

            if (data1.UseDelayUnits != data2.UseDelayUnits)
                return false;

            if (maximum)
                return data1.UseDelayUnits ? data1.MaximumDelay == data2.MaximumDelay : data1.Maximum == data2.Maximum;

            return data1.UseDelayUnits ? data1.MinimumDelay == data2.MinimumDelay : data1.Minimum == data2.Minimum;
        }

        /// <summary>
        /// Editing a length field puts all editable records into length mode, and editing a delay
        /// field puts them into delay mode. This happens before the base handler runs, so the base
        /// sees the unit already switched.
        /// </summary>
        protected override void OnPropertiesSet(string propertyName)
        {
            if(propertyName is nameof(Minimum) or nameof(Maximum))
                SetUseDelayUnits(false);

            if (propertyName is nameof(MinimumDelay) or nameof(MaximumDelay)) 
                SetUseDelayUnits(true);

            base.OnPropertiesSet(propertyName);
        }

        private void SetUseDelayUnits(bool value)
        {
            // Mirror copies that are tied to a template rule are left alone. Records that already
            // hold the target value are skipped, so they are not written again.
            foreach (var rulesDatum in from rulesDatum in RulesData where !rulesDatum.IsMirrorCopy || rulesDatum.TemplateRule == null where rulesDatum.UseDelayUnits != value select rulesDatum)
                rulesDatum.UseDelayUnits = value;

            // Only the current-record flag is announced here; the bulk UseDelayUnits display value
            // is not reset by this method.
            OnPropertyChanged(nameof(CurrentDataUseDelayUnits));
        }
        #region UIProperties
        [OverviewProperty("Use Delay", 5)]
        public bool UseDelayUnits
        {
            get => GetPropertyValue(data => data.UseDelayUnits);
            // Unlike the range setters, this writes directly instead of going through an
            // EditingService transaction, and it rebuilds its display value at once rather than on
            // commit.
            set
            {
                // set values to all XData objects
                SetPropertyValues(data => data.UseDelayUnits, value);
                ResetUseDelayUnitsDisplayValue();
            }
        }
        /// <summary>
        /// True if at least one record reports its flag as changed. A null result from
        /// GetPropertyValues counts as unchanged.
        /// </summary>
        public bool IsUseDelayUnitsChanged
        {
            get
            {
                var results = GetPropertyValues(data => data.IsUseDelayUnitsChanged);
                return results is not null && results.Any(x => x);
            }
        }

        public string UseDelayUnitsTitle { get; } = "Use Delay";

        private DisplayValue? useDelayUnitsDisplayValue;
        /// <summary>
        /// Built on first read and then cached until ResetUseDelayUnitsDisplayValue clears the
        /// field.
        /// </summary>
        public DisplayValue UseDelayUnitsDisplayValue => useDelayUnitsDisplayValue ??= new DisplayValue(this, UseDelayUnits);

        /// <summary>
        /// Clearing the cache before raising the change event means a binding that re-reads the
        /// property gets a freshly built DisplayValue.
        /// </summary>
        protected void ResetUseDelayUnitsDisplayValue()
        {
            useDelayUnitsDisplayValue = null;
            OnPropertyChanged(nameof(UseDelayUnitsDisplayValue));
            OnDisplayValueReset();
        }

        [OverviewProperty("Minimum", 0)]
        [ExportProperty("Minimum", "Minimum", order: 0)]
        public LengthValue Minimum
        {
            get => GetPropertyValue(data => data.Minimum);
            // The display reset is deferred with ExecuteOnCommit, so the range is rebuilt only
            // once the written values are final.
            set => EditingService.DoInTransaction(()=>
            {
                // set values to all XData objects
                SetPropertyValues(data => data.Minimum, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
            });
        }

        /// <summary>
        /// Same rule as IsUseDelayUnitsChanged: any record changed means true, and a null result
        /// means false.
        /// </summary>
        public bool IsMinimumChanged
        {
            get
            {
                var results = GetPropertyValues(data => data.IsMinimumChanged);
                return results is not null && results.Any(x => x);
            }
        }

        public string MinimumTitle { get; } = "Minimum";

        private DisplayValue? minimumDisplayValue;
        /// <summary>
        /// The display spans the range of minimums across the records, from MinimumFrom to
        /// MinimumTo.
        /// </summary>
        public DisplayValue MinimumDisplayValue => minimumDisplayValue ??= new DisplayValue(this, MinimumFrom, MinimumTo);

        protected void ResetMinimumDisplayValue()
        {
            minimumDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? MinimumFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.Minimum);
                // Lowest Minimum across the records, or null when no values come back. For
                // example, minimums of 1, 3 and 2 give a From of 1 and a To of 3.
                return values is not null ? values.Min() : null;
            }
        }

        public LengthValue? MinimumTo
        {
            get
            {
                var values = GetPropertyValues(data => data.Minimum);
                return values is not null ? values.Max() : null;
            }
        }

        [OverviewProperty("Maximum", 1)]
        [ExportProperty("Maximum", "Maximum", order: 1)]
        public LengthValue Maximum
        {
            get => GetPropertyValue(data => data.Maximum);
            // Works the same way as the Minimum setter: all records are written in one
            // transaction, and the display is reset on commit.
            set => EditingService.DoInTransaction(()=>
            {
                // set values to all XData objects
                SetPropertyValues(data => data.Maximum, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumDisplayValue());
            });
        }

        public bool IsMaximumChanged
        {
            get
            {
                var results = GetPropertyValues(data => data.IsMaximumChanged);
                return results is not null && results.Any(x => x);
            }
        }

        public string MaximumTitle { get; } = "Maximum";

        private DisplayValue? maximumDisplayValue;
        public DisplayValue MaximumDisplayValue => maximumDisplayValue ??= new DisplayValue(this, MaximumFrom, MaximumTo);

        protected void ResetMaximumDisplayValue()
        {
            maximumDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// This is the smallest of the records' maximums, not a lower bound of the rule itself.
        /// </summary>
        public LengthValue? MaximumFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.Maximum);
                return values is not null ? values.Min() : null;
            }
        }

        public LengthValue? MaximumTo
        {
            get
            {
                var values = GetPropertyValues(data => data.Maximum);
                return values is not null ? values.Max() : null;
            }
        }

        [OverviewProperty("Min Delay", 2)]
        [ExportProperty(nameof(MinimumDelay), "Min Delay", order: 2)]
        public TimePicosecondValue MinimumDelay
        {
            get => GetPropertyValue(data => data.MinimumDelay);
            // Writing this value triggers OnPropertiesSet, which switches the records into delay
            // mode.
            set => EditingService.DoInTransaction(()=>
            {
                // set values to all XData objects
                SetPropertyValues(data => data.MinimumDelay, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDelayDisplayValue());
            });
        }

        public bool IsMinimumDelayChanged
        {
            get
            {
                var results = GetPropertyValues(data => data.IsMinimumDelayChanged);
                return results is not null && results.Any(x => x);
            }
        }

        public string MinimumDelayTitle { get; } = "Min Delay";

        private DisplayValue? minimumDelayDisplayValue;
        /// <summary>
        /// Spans the delay minimums across the records, from MinimumDelayFrom to MinimumDelayTo.
        /// </summary>
        public DisplayValue MinimumDelayDisplayValue => minimumDelayDisplayValue ??= new DisplayValue(this, MinimumDelayFrom, MinimumDelayTo);

        protected void ResetMinimumDelayDisplayValue()
        {
            minimumDelayDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDelayDisplayValue));
            OnDisplayValueReset();
        }

        public TimePicosecondValue? MinimumDelayFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.MinimumDelay);
                return values is not null ? values.Min() : null;
            }
        }

        public TimePicosecondValue? MinimumDelayTo
        {
            get
            {
                var values = GetPropertyValues(data => data.MinimumDelay);
                return values is not null ? values.Max() : null;
            }
        }

        [OverviewProperty("Max Delay", 3)]
        [ExportProperty(nameof(MaximumDelay), "Max Delay", order: 3)]
        public TimePicosecondValue MaximumDelay
        {
            get => GetPropertyValue(data => data.MaximumDelay);
            // Same transaction and commit-time reset pattern as the other range setters.
            set => EditingService.DoInTransaction(()=>
            {
                // set values to all XData objects
                SetPropertyValues(data => data.MaximumDelay, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumDelayDisplayValue());
            });
        }

        public bool IsMaximumDelayChanged
        {
            get
            {
                var results = GetPropertyValues(data => data.IsMaximumDelayChanged);
                return results is not null && results.Any(x => x);
            }
        }

        public string MaximumDelayTitle { get; } = "Max Delay";

        private DisplayValue? maximumDelayDisplayValue;
        public DisplayValue MaximumDelayDisplayValue => maximumDelayDisplayValue ??= new DisplayValue(this, MaximumDelayFrom, MaximumDelayTo);

        protected void ResetMaximumDelayDisplayValue()
        {
            maximumDelayDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDelayDisplayValue));
            OnDisplayValueReset();
        }

        public TimePicosecondValue? MaximumDelayFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.MaximumDelay);
                return values is not null ? values.Min() : null;
            }
        }

        public TimePicosecondValue? MaximumDelayTo
        {
            get
            {
                var values = GetPropertyValues(data => data.MaximumDelay);
                return values is not null ? values.Max() : null;
            }
        }
        #endregion

        /// <summary>
        /// After the base handling, every bulk and current-record property is re-raised and each
        /// range display value is rebuilt. The flag is handled last, in
        /// NotifyPropertiesChangedImpl.
        /// </summary>
        protected override void NotifyPropertiesChanged(object? sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Minimum));
            ResetMinimumDisplayValue();
            OnPropertyChanged(nameof(Maximum));
            ResetMaximumDisplayValue();
            OnPropertyChanged(nameof(MinimumDelay));
            ResetMinimumDelayDisplayValue();
            OnPropertyChanged(nameof(MaximumDelay));
            ResetMaximumDelayDisplayValue();
            OnPropertyChanged(nameof(CurrentDataMinimum));
            OnPropertyChanged(nameof(CurrentDataMaximum));
            OnPropertyChanged(nameof(CurrentDataUseDelayUnits));
            OnPropertyChanged(nameof(CurrentDataMinimumDelay));
            OnPropertyChanged(nameof(CurrentDataMaximumDelay));
            NotifyPropertiesChangedImpl();
        }

        /// <summary>
        /// The resets are grouped between BeginDisplayValueBatchReset and
        /// EndDisplayValueBatchReset, and the finally block closes the batch even if one of the
        /// resets throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinimumDisplayValue();
                ResetMaximumDisplayValue();
                ResetMinimumDelayDisplayValue();
                ResetMaximumDelayDisplayValue();
                ResetDisplayValuesImpl();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// UseDelayUnits is included, so changing only the delay flag also marks the rule as
        /// changed.
        /// </summary>
        public override bool IsChanged => IsUseDelayUnitsChanged || IsMinimumChanged || IsMaximumChanged || IsMinimumDelayChanged || IsMaximumDelayChanged;

        /// <summary>
        /// Refreshes the current record's scope parts and its unit flag when a different record
        /// becomes current.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            // The null-conditional call skips the collection refresh when there are no scope
            // parts, but the property change event is still raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
            OnCurrentRuleChangedImpl();
        }

        #region Current Data
        public LengthValue CurrentDataMinimum
        {
            get => GetPropertyValue(data => data.Minimum);
            // Writes through SetPropertyValue rather than the bulk setter, yet still resets the
            // shared Minimum display range on commit, because that range covers this record as
            // well.
            set => EditingService.DoInTransaction(()=>
            {
                SetPropertyValue(data => data.Minimum, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
            });
        }

        public LengthValue CurrentDataMaximum
        {
            get => GetPropertyValue(data => data.Maximum);
            set=>EditingService.DoInTransaction(()=>
            {
                SetPropertyValue(data => data.Maximum, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetMaximumDisplayValue());
            });
        }

        /// <summary>
        /// This setter bypasses EditingService and resets no display value, so the bulk
        /// UseDelayUnitsDisplayValue is not rebuilt when it is used.
        /// </summary>
        public bool CurrentDataUseDelayUnits
        {
            get => GetPropertyValue(data => data.UseDelayUnits);
            set => SetPropertyValue(data => data.UseDelayUnits, value);
        }

        public TimePicosecondValue CurrentDataMinimumDelay
        {
            get => GetPropertyValue(data => data.MinimumDelay);
            // Same pattern as CurrentDataMinimum, but for the delay minimum.
            set => EditingService.DoInTransaction(()=>
            {
                SetPropertyValue(data => data.MinimumDelay, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDelayDisplayValue());
            });
        }

        public TimePicosecondValue CurrentDataMaximumDelay
        {
            get => GetPropertyValue(data => data.MaximumDelay);
            set => EditingService.DoInTransaction(()=>
            {
                SetPropertyValue(data => data.MaximumDelay, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetMaximumDelayDisplayValue());
            });
        }
        /// <summary>
        /// Only the flag is refreshed here; the range values are refreshed elsewhere, by
        /// NotifyPropertiesChanged.
        /// </summary>
        private void OnCurrentRuleChangedImpl()
        {
            OnPropertyChanged(nameof(CurrentDataUseDelayUnits));
        }
        #endregion

        #region Inherited Rules Impl Methods
        /// <summary>
        /// Re-raises the bulk flag and rebuilds its display value, completing the refresh done in
        /// NotifyPropertiesChanged.
        /// </summary>
        private void NotifyPropertiesChangedImpl()
        {
            OnPropertyChanged(nameof(UseDelayUnits));
            ResetUseDelayUnitsDisplayValue();
        }

        /// <summary>
        /// Called inside the batch opened by ResetDisplayValues, so the flag's display reset is
        /// grouped with the range resets.
        /// </summary>
        private void ResetDisplayValuesImpl()
        {
            ResetUseDelayUnitsDisplayValue();
        }
        #endregion


        /// <summary>
        /// Name and Title use the same text as the ExportRule attribute, and RuleClassType matches
        /// it as well.
        /// </summary>
        public override string Name => "Length";
        public override string Title => "Length";
        public override RuleClassType RuleClassType => RuleClassType.HighSpeed;

        /// <summary>
        /// The four range display properties are registered here, while the UseDelayUnits display
        /// property is registered later, in Initialize.
        /// </summary>
        public Length()
        {
            SupportedScopeGroups.Add(ScopeGroupType.ObjectKindConstraints);
            SupportedScopeGroups.Add(ScopeGroupType.LayersConstraints);
            SupportedScopeGroups.Add(ScopeGroupType.NetConstraints);
            RegisterDisplayProperty(nameof(MinimumDisplayValue), () => MinimumDisplayValue);
            RegisterDisplayProperty(nameof(MaximumDisplayValue), () => MaximumDisplayValue);
            RegisterDisplayProperty(nameof(MinimumDelayDisplayValue), () => MinimumDelayDisplayValue);
            RegisterDisplayProperty(nameof(MaximumDelayDisplayValue), () => MaximumDelayDisplayValue);
        }
    }
}
