/*
 * Presents the Matched Lengths rule to the UI as a view model over the MatchedLengthsData items
 * held by BaseRule, exposing tolerance, delay, within-diff-pair, delay-unit and source-target
 * settings. Bulk properties write through SetPropertyValues, while the CurrentData* properties
 * write through SetPropertyValue. Most numeric edits run inside an EditingService transaction and
 * rebuild their DisplayValue only on commit. Each DisplayValue is built lazily into a cached field
 * and rebuilt after its Reset method nulls that field and raises PropertyChanged. Setting
 * Tolerance or Delay also flips UseDelayUnits, and the Tolerance compatibility check compares
 * whichever of the two values that flag selects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataModel.ImportExport;
using Melnotro.ConstraintsManager.Abstractions.UI;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Domain;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Common;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The name, title, class type and scope groups given here are repeated by the Name, Title and
    /// RuleClassType overrides and by the constructor's SupportedScopeGroups entries, so a change
    /// to one belongs in the other too.
    /// </summary>
    [ExportRule(
        "MatchedLengths",
        "Matched Lengths",
        RuleClassType.HighSpeed,
        new[] { ScopeGroupType.ObjectScope, ScopeGroupType.PairClass, ScopeGroupType.ObjectClass })]
    public class MatchedLengths : BaseRule<MatchedLengthsData>
    {
        #region Compatible

        // Lazily built DisplayValue caches. Each stays null until its property is read, and it is
        // rebuilt on the next read after its Reset method sets it back to null.
        private DisplayValue useDelayUnitsDisplayValue;
        private DisplayValue sourceTargetDisplayValue;
        private DisplayValue toleranceDisplayValue;
        private DisplayValue delayDisplayValue;
        private DisplayValue withinDiffPairLengthDisplayValue;

        // Each compatible property pairs a getter that reads one item's value with a test that
        // says whether two items agree. DelayUnits, WithinDiffPairLength and SourceTarget compare
        // a single field, while Tolerance delegates to the unit-aware CompareValues.
        protected override void Initialize()
        {
            RegisterCompatibleProperty(
                "DelayUnits",
                "Delay Units",
                x => GetDataValue(x, d => BoolConverter.Convert(d.UseDelayUnits)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseDelayUnits == data2.UseDelayUnits),
                false);

            // One registration covers both thresholds: the getter yields Delay or Tolerance per
            // item, and the comparer checks units before values.
            RegisterCompatibleProperty(
                nameof(Tolerance),
                ToleranceTitle,
                GetToleranceDataValue,
                CompareValues,
                false);

            RegisterCompatibleProperty(
                nameof(WithinDiffPairLength),
                WithinDiffPairLengthTitle,
                x => GetDataValue(x, d => BoolConverter.Convert(d.WithinDiffPairLength)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.WithinDiffPairLength == data2.WithinDiffPairLength),
                false);

            RegisterCompatibleProperty(
                nameof(SourceTarget),
                SourceTargetTitle,
                x => GetDataValue(x, d => d.SourceTarget),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.SourceTarget == data2.SourceTarget),
                false);

            // These two display properties complete the three registered in the constructor, so
            // all five DisplayValues are known to the base class.
            RegisterDisplayProperty(
                nameof(UseDelayUnitsDisplayValue),
                () => UseDelayUnitsDisplayValue);
            RegisterDisplayProperty(
                nameof(SourceTargetDisplayValue),
                () => SourceTargetDisplayValue);
        }

        // Returns the item's active threshold: Delay when UseDelayUnits is set, otherwise
        // Tolerance. Any data that is not MatchedLengthsData gives UndefinedValue.
        private object GetToleranceDataValue(IRuleData ruleData)
        {
            var mld = ruleData as MatchedLengthsData;
            if (mld != null)
            {
                // Casting one branch to object gives the conditional operator a common type for
                // the LengthValue and TimePicosecondValue branches.
                return !mld.UseDelayUnits ? (object)mld.Tolerance : mld.Delay;
            }

            return UndefinedValue;
        }

        // Two items match only when data1 uses the same units as the current data and their values
        // in those units are equal; data2's own flag is not checked. Example: the current data
        // uses delay, and data1 and data2 both have Delay 50, so the result is true. If data1 is
        // in length units instead, the result is false whatever the tolerances.
        private bool CompareValues(IRuleData ruleData1, IRuleData ruleData2)
        {
            MatchedLengthsData data1;
            MatchedLengthsData data2;
            if (!IsPassedDataCorrect(ruleData1, ruleData2, out data1, out data2))
            {
                return false;
            }

            if (data1.UseDelayUnits != CurrentDataUseDelayUnits)
            {
                return false;
            }

            if (data1.UseDelayUnits)
            {
                return data1.Delay == data2.Delay;
            }

            return data1.Tolerance == data2.Tolerance;
        }

        // Setting Tolerance switches items to length units and setting Delay switches them to
        // delay units, before the base handling runs. UseDelayUnits therefore follows whichever
        // threshold was last edited through these properties.
        protected override void OnPropertiesSet(string propertyName)
        {
            if (propertyName == nameof(Tolerance))
            {
                SetUseDelayUnits(false);
            }

            if (propertyName == nameof(Delay))
            {
                SetUseDelayUnits(true);
            }

            base.OnPropertiesSet(propertyName);
        }

        // Skips mirror copies that are tied to a template rule and writes only items whose flag
        // differs. It then raises a change for CurrentDataUseDelayUnits so bindings on the current
        // item refresh.
        private void SetUseDelayUnits(bool value)
        {
            foreach (var data in RulesData
                .Where(x => !x.IsMirrorCopy || x.TemplateRule == null))
            {
                if (data.UseDelayUnits != value)
                {
                    data.UseDelayUnits = value;
                }
            }

            OnPropertyChanged(nameof(CurrentDataUseDelayUnits));
        }

        [OverviewProperty("Use Delay", 4)]
        public bool UseDelayUnits
        {
            get
            {
                return GetPropertyValue(data => data.UseDelayUnits);
            }
            set
            {
                // Unlike Tolerance and Delay, this setter runs outside a transaction and resets
                // its display value at once instead of on commit.
                SetPropertyValues(data => data.UseDelayUnits, value);
                ResetUseDelayUnitsDisplayValue();
            }
        }

        public bool IsUseDelayUnitsChanged
        {
            get
            {
                // True when any item reports a change. A null collection counts as unchanged, and
                // the other Is*Changed properties follow the same pattern.
                var values = GetPropertyValues(data => data.IsUseDelayUnitsChanged);
                return values != null && values.Any(x => x);
            }
        }

        public string UseDelayUnitsTitle => "Use Delay";

        // Captures UseDelayUnits when first read, so it shows the old value until
        // ResetUseDelayUnitsDisplayValue clears the cache.
        public DisplayValue UseDelayUnitsDisplayValue => useDelayUnitsDisplayValue ??
                                                         (useDelayUnitsDisplayValue =
                                                             new DisplayValue(this, UseDelayUnits, nameof(UseDelayUnitsDisplayValue)));

        public string SourceTarget
        {
            get
            {
                return GetPropertyValue(data => data.SourceTarget);
            }
            set
            {
                SetPropertyValues(data => data.SourceTarget, value);
            }
        }

        public string SourceTargetTitle => "Source Target";

        public bool IsSourceTargetChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsSourceTargetChanged);
                return values != null && values.Any(x => x);
            }
        }

        // Reads through the same getter as SourceTarget but writes with the single-item
        // SetPropertyValue rather than SetPropertyValues.
        public string CurrentDataSourceTarget
        {
            get
            {
                return GetPropertyValue(data => data.SourceTarget);
            }
            set
            {
                SetPropertyValue(data => data.SourceTarget, value);
            }
        }

        // Captures SourceTarget when first built. Its cache is cleared only by
        // ResetUseDelayUnitsDisplayValue, not by the SourceTarget setter.
        public DisplayValue SourceTargetDisplayValue =>
            this.sourceTargetDisplayValue ??
            (this.sourceTargetDisplayValue = new DisplayValue(this,this.SourceTarget,nameof(SourceTargetDisplayValue)));

        // Example: a PairClass group in class scope with within-diff-pair off gives true, and
        // turning within-diff-pair on makes it false. This value is re-announced from
        // ResetUseDelayUnitsDisplayValue and NotifyPropertiesChangedImpl.
        public bool IsCurrentDataSourceTargetAvailable
        {
            get
            {
                return GroupType == ScopeGroupType.PairClass &&
                       IsClassScope &&
                       !CurrentDataWithinDiffPairLength;
            }
        }

        // Builds a new collection on every read. The "Not defined" entry comes first even when
        // ManagedGroupData is null; otherwise it is followed by the names of the sub-scope items
        // returned for the managed group.
        public ObservableCollectionEx<string> AvailableSignals
        {
            get
            {
                var availableSignals = new ObservableCollectionEx<string> { "Not defined" };
                if (ManagedGroupData == null)
                {
                    return availableSignals;
                }

                var subScopeItems = this.DocumentDefaultsService.GetSubScopeItems(this.ManagedGroupData);
                availableSignals.AddRange(subScopeItems.Select(x=>x.Name));

                return availableSignals;
            }
        }

        // Clears both the source-target and use-delay caches together and re-announces
        // source-target availability, so one call refreshes all three bindings.
        protected void ResetUseDelayUnitsDisplayValue()
        {
            this.sourceTargetDisplayValue = null;
            this.useDelayUnitsDisplayValue = null;

            OnPropertyChanged(nameof(UseDelayUnitsDisplayValue));
            OnPropertyChanged(nameof(SourceTargetDisplayValue));
            OnPropertyChanged(nameof(IsCurrentDataSourceTargetAvailable));
            this.OnDisplayValueReset();
        }

        public override bool IsSimple => true;

        #endregion

        // Registers the DisplayValues for tolerance, delay and within-diff-pair; the remaining two
        // are registered in Initialize.
        public MatchedLengths()
        {
            SupportedScopeGroups.Add(ScopeGroupType.ObjectScope);
            SupportedScopeGroups.Add(ScopeGroupType.PairClass);
            SupportedScopeGroups.Add(ScopeGroupType.ObjectClass);

            RegisterDisplayProperty(
                nameof(ToleranceDisplayValue),
                () => ToleranceDisplayValue);
            RegisterDisplayProperty(
                nameof(DelayDisplayValue),
                () => DelayDisplayValue);
            RegisterDisplayProperty(
                nameof(WithinDiffPairLengthDisplayValue),
                () => WithinDiffPairLengthDisplayValue);
        }

        #region Tolerance

        [OverviewProperty("Tolerance", 0)]
        [ExportProperty("Tolerance", nameof(Tolerance), null, 0, true)]
        public LengthValue Tolerance
        {
            get { return GetPropertyValue(data => data.Tolerance); }
            set
            {
                // The display reset is queued with ExecuteOnCommit, so the cached range is rebuilt
                // from committed values rather than mid-transaction ones.
                this.EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValues(data => data.Tolerance, value);
                        this.EditingService.ExecuteOnCommit(
                            this,
                            obj => obj.ResetToleranceDisplayValue());
                    });
            }
        }

        public bool IsToleranceChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsToleranceChanged);
                return values != null && values.Any(x => x);
            }
        }

        public string ToleranceTitle => "Tolerance";

        // Built from the minimum and maximum tolerance across items, so mixed values show as a
        // range. Example: tolerances of 5 and 12 give From 5 and To 12, while equal values give
        // the same bound twice.
        public DisplayValue ToleranceDisplayValue => toleranceDisplayValue ??
                                                     (toleranceDisplayValue =
                                                         new DisplayValue(this, ToleranceFrom, ToleranceTo, nameof(ToleranceDisplayValue)));

        protected void ResetToleranceDisplayValue()
        {
            toleranceDisplayValue = null;

            OnPropertyChanged(nameof(ToleranceDisplayValue));
            this.OnDisplayValueReset();
        }

        public LengthValue? ToleranceFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.Tolerance);
                // Yields null when GetPropertyValues returns null.
                return values?.Min();
            }
        }

        public LengthValue? ToleranceTo
        {
            get
            {
                var values = GetPropertyValues(data => data.Tolerance);
                return values?.Max();
            }
        }

        #endregion

        #region Delay

        [OverviewProperty("Delay", 1)]
        [ExportProperty("Delay", nameof(Delay), null, 1, true)]
        public TimePicosecondValue Delay
        {
            get { return GetPropertyValue(data => data.Delay); }
            set
            {
                this.EditingService.DoInTransaction(
                    () =>
                    {
                        // Mirrors the Tolerance setter: the values are written inside the
                        // transaction, and the delay display reset is deferred until commit.
                        SetPropertyValues(data => data.Delay, value);
                        this.EditingService.ExecuteOnCommit(
                            this,
                            obj => obj.ResetDelayDisplayValue());
                    });
            }
        }

        public bool IsDelayChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsDelayChanged);
                return values != null && values.Any(x => x);
            }
        }

        public string DelayTitle => "Delay";

        // The picosecond bounds are converted to TimeValue? to fit the DisplayValue constructor
        // used for ranges.
        public DisplayValue DelayDisplayValue => delayDisplayValue ??
                                                 (delayDisplayValue =
                                                     new DisplayValue(this, (TimeValue?)DelayFrom, (TimeValue?)DelayTo, nameof(DelayDisplayValue)));

        protected void ResetDelayDisplayValue()
        {
            delayDisplayValue = null;

            OnPropertyChanged(nameof(DelayDisplayValue));
            this.OnDisplayValueReset();
        }

        public TimePicosecondValue? DelayFrom
        {
            get
            {
                var values = GetPropertyValues(data => data.Delay);
                return values?.Min();
            }
        }

        public TimePicosecondValue? DelayTo
        {
            get
            {
                var values = GetPropertyValues(data => data.Delay);
                return values?.Max();
            }
        }

        #endregion

        #region Within Diff Pair Length

        [OverviewProperty("Within Diff Pair", 2)]
        [ExportProperty("WithinDiffPairLength", "Within Diff Pair", null, 2, true)]
        public bool? WithinDiffPairLength
        {
            get
            {
                var withinDiffPairLength = GetPropertyValues(data => data.WithinDiffPairLength);
                // Three-state result: null when the items disagree, otherwise the shared value.
                // Example: flags true and false give null, while true and true give true.
                return !AllBoolHaveSameValues(withinDiffPairLength) ?
                    null :
                    (bool?)GetPropertyValue(data => data.WithinDiffPairLength);
            }
            set
            {
                // A null value, which is the mixed state shown in the UI, is ignored, so writing
                // it back leaves every item unchanged.
                if (value.HasValue)
                {
                    SetPropertyValues(data => data.WithinDiffPairLength, value.Value);
                }
            }
        }

        public bool IsWithinDiffPairLengthChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsWithinDiffPairLengthChanged);
                return values != null && values.Any(x => x);
            }
        }

        public string  WithinDiffPairLengthTitle => "Within Diff Pair";

        public DisplayValue WithinDiffPairLengthDisplayValue => withinDiffPairLengthDisplayValue ??
                                                                (withinDiffPairLengthDisplayValue =
                                                                    new DisplayValue(this, WithinDiffPairLength,
                                                                        nameof(WithinDiffPairLengthDisplayValue)));

        // Follows the same pattern as the other resets: drop the cache, notify the binding, then
        // tell the base class through OnDisplayValueReset.
        protected void ResetWithinDiffPairLengthDisplayValue()
        {
            withinDiffPairLengthDisplayValue = null;

            OnPropertyChanged(nameof(WithinDiffPairLengthDisplayValue));
            this.OnDisplayValueReset();
        }

        #endregion

        #region IRule implementation

        // After the base notification, each bulk property is re-announced with its display value
        // reset, then the current-item properties. NotifyPropertiesChangedImpl runs last and also
        // refreshes units and source target.
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Tolerance));
            ResetToleranceDisplayValue();
            OnPropertyChanged(nameof(Delay));
            ResetDelayDisplayValue();
            OnPropertyChanged(nameof(WithinDiffPairLength));
            ResetWithinDiffPairLengthDisplayValue();

            OnPropertyChanged(nameof(CurrentDataTolerance));
            OnPropertyChanged(nameof(CurrentDataWithinDiffPairLength));
            OnPropertyChanged(nameof(CurrentDataUseDelayUnits));
            OnPropertyChanged(nameof(CurrentDataDelay));
            NotifyPropertiesChangedImpl();
        }

        public override void ResetDisplayValues()
        {
            // The resets run inside a batch, and the finally block guarantees that
            // EndDisplayValueBatchReset runs even if one of the resets throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetToleranceDisplayValue();
                ResetDelayDisplayValue();
                ResetWithinDiffPairLengthDisplayValue();
                ResetDisplayValuesImpl();
            }
            finally
            {
                this.EndDisplayValueBatchReset();
            }
        }

        // Only tolerance, delay and within-diff-pair changes count here; changes to UseDelayUnits
        // or SourceTarget do not make this true.
        public override bool IsChanged => IsToleranceChanged ||
                                          IsDelayChanged ||
                                          IsWithinDiffPairLengthChanged;

        protected override void OnCurrentRuleChanged()
        {
            // The null-conditional guards against having no scope parts, while the property change
            // is raised in either case.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        // The CurrentData* setters change only the current item through SetPropertyValue, and they
        // use the same transaction-and-commit reset as the bulk setters.
        public LengthValue CurrentDataTolerance
        {
            get { return GetPropertyValue(data => data.Tolerance); }
            set
            {
                this.EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValue(data => data.Tolerance, value);
                        this.EditingService.ExecuteOnCommit(
                            this,
                            x => x.ResetToleranceDisplayValue());
                    });
            }
        }

        public bool CurrentDataWithinDiffPairLength
        {
            get { return GetPropertyValue(data => data.WithinDiffPairLength); }
            set
            {
                this.EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValue(data => data.WithinDiffPairLength, value);
                        this.EditingService.ExecuteOnCommit(
                            this,
                            x => x.ResetWithinDiffPairLengthDisplayValue());
                    });
            }
        }

        public bool CurrentDataUseDelayUnits
        {
            get { return GetPropertyValue(data => data.UseDelayUnits); }
            // Writes the flag directly, with no transaction and no display-value reset.
            set { SetPropertyValue(data => data.UseDelayUnits, value); }
        }

        public TimePicosecondValue CurrentDataDelay
        {
            get { return GetPropertyValue(data => data.Delay); }
            set
            {
                this.EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValue(data => data.Delay, value);
                        this.EditingService.ExecuteOnCommit(
                            this,
                            x => x.ResetDelayDisplayValue());
                    });
            }
        }

        // Notifies the unit and source-target members that NotifyPropertiesChanged does not cover,
        // and rebuilds their shared display values.
        private void NotifyPropertiesChangedImpl()
        {
            OnPropertyChanged(nameof(CurrentDataSourceTarget));
            OnPropertyChanged(nameof(UseDelayUnits));
            OnPropertyChanged(nameof(IsCurrentDataSourceTargetAvailable));
            ResetUseDelayUnitsDisplayValue();
        }

        // Reached only from ResetDisplayValues, so it runs inside that method's batch reset.
        private void ResetDisplayValuesImpl()
        {
            ResetUseDelayUnitsDisplayValue();
        }

        // These overrides return the same values as the ExportRule attribute on the class.
        public override string Name => "MatchedLengths";

        public override string Title => "Matched Lengths";

        public override RuleClassType RuleClassType => RuleClassType.HighSpeed;

        #endregion
    }
}
