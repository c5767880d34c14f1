/*
 * Presents one or more clearance rule data records as a single editable model with two values,
 * Clearance and Mode. Getters read the values across the records, and setters write them inside an
 * EditingService transaction. Each cached DisplayValue summarises the spread of values, such as
 * the smallest and largest clearance or whether the modes differ, and is rebuilt lazily after a
 * reset. The class also holds edit state for the current rule: its MeasureTo scope, that scope's
 * name, and the chosen scope type, which is limited to supported binary scopes.
 */
using System;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Annotations;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("SilkToSolderMaskClearance", "Silk To Solder Mask Clearance", RuleClassType.Clearance)]
    public class SilkToSolderMaskClearance : BaseRule<SilkToSolderMaskClearanceData>, IBinaryRule
    {
        protected override void Initialize()
        {
            // Two data records count as compatible for Clearance only when their clearances are
            // equal, and the displayed value is read through GetDataValue.
            RegisterCompatibleProperty(nameof(Clearance), ClearanceTitle,
                (x) => GetDataValue(x, d => d.Clearance),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Clearance == data2.Clearance));
            RegisterCompatibleProperty(nameof(Mode), ModeTitle,
                (x) => GetDataValue(x, d => AvailableModes[d.Mode]),
                (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Mode == data2.Mode));
        }

        public override bool IsSimple => true;

        protected override void OnGroupTypeChanged()
        {
            // None and TrackEnd leave CurrentMeasureToType untouched, and any other group changes
            // it only when ToScopeType yields a scope type.
            if (GroupType != ScopeGroupType.None && GroupType != ScopeGroupType.TrackEnd)
            {
                var scopeType = GroupType.ToScopeType();
                if (!scopeType.HasValue)
                {
                    return;
                }

                CurrentMeasureToType = scopeType.Value;
            }
        }
        public SilkToSolderMaskClearance()
        {
            // Each registered display property is looked up by name and read through a getter, so
            // the lazy DisplayValue is only built when it is first requested.
            RegisterDisplayProperty(nameof(ClearanceDisplayValue), () => ClearanceDisplayValue);
            RegisterDisplayProperty(nameof(ModeDisplayValue), () => ModeDisplayValue);
        }

        public override bool AllowEmpty => false;

        #region Clearance
        [OverviewProperty(nameof(Clearance))]
        [ExportProperty(nameof(Clearance), nameof(Clearance), order: 0)]
        public LengthValue Clearance
        {
            get => GetPropertyValue(data => data.Clearance, nameof(Clearance));
            set
            {
                // The write and the scheduled reset share one transaction, and ExecuteOnCommit
                // defers dropping the cached display value until commit, so the next read rebuilds
                // it from the committed clearances.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Clearance, value, nameof(Clearance));
                    EditingService.ExecuteOnCommit(this, obj => obj.ResetClearanceDisplayValue());
                });
            }
        }

        /// <summary>
        /// True when at least one record reports a changed clearance, and false when the values
        /// come back null.
        /// </summary>
        public bool IsClearanceChanged => GetPropertyValues(data => data.IsClearanceChanged, nameof(IsClearanceChanged))?.Any(x => x) ?? false;

        public string ClearanceTitle => "Clearance";

        public DisplayValue ClearanceDisplayValue
        {
            get
            {
                // Built from the current minimum and maximum; with clearances 0.1, 0.2 and 0.15 it
                // spans 0.1 to 0.2, and it stays cached until ResetClearanceDisplayValue clears
                // it.
                return clearanceDisplayValue != null ? clearanceDisplayValue : clearanceDisplayValue = new DisplayValue(this, ClearanceFrom, ClearanceTo, nameof(ClearanceDisplayValue));
            }
        }

        protected void ResetClearanceDisplayValue()
        {
            // The cache is cleared before the notification so that a bound reader reacting to it
            // gets a freshly built value.
            clearanceDisplayValue = null;

            OnPropertyChanged(nameof(ClearanceDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? ClearanceFrom
        {
            // These are the smallest and largest clearance across the records, and each is null
            // when the values come back null.
            get { return GetPropertyValues(data => data.Clearance, nameof(ClearanceFrom))?.Min(); }
        }

        public LengthValue? ClearanceTo
        {
            get { return GetPropertyValues(data => data.Clearance, nameof(ClearanceTo))?.Max(); }
        }

        private DisplayValue clearanceDisplayValue;

        #endregion
        #region Mode

        [OverviewProperty(nameof(Mode), 1)]
        [ExportProperty(nameof(Mode), nameof(Mode), order: 1)]
        public ClearanceCheckingMode? Mode
        {
            get => GetPropertyValue(data => data.Mode, nameof(Mode));
            set
            {
                // Follows the same transaction-and-commit pattern as Clearance, with the nullable
                // value passed through GetValueFromNullable before storage.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Mode, GetValueFromNullable(value), nameof(Mode));
                    EditingService.ExecuteOnCommit(this, obj => obj.ResetModeDisplayValue());
                });
            }
        }

        public bool IsModeChanged => GetPropertyValues(data => data.IsModeChanged, nameof(IsModeChanged))?.Any(x => x) ?? false;

        public Dictionary<ClearanceCheckingMode, string> AvailableModes
        {
            get
            {
                // Filled once on first access and kept in a static field, so every instance shares
                // one map from each enum value to its display string.
                if (availableModes == null)
                {
                    availableModes = new Dictionary<ClearanceCheckingMode, string>();
                    foreach (var mode in EnumHelper<ClearanceCheckingMode>.GetValues())
                    {
                        var displayValue = EnumHelper<ClearanceCheckingMode>.GetDisplayValue(mode);
                        availableModes.Add(mode, displayValue);
                    }
                }

                return availableModes;
            }
        }

        /// <summary>
        /// Modes are cast to int for AllEnumHaveSameValues; two records with different modes make
        /// this true, and matching modes make it false.
        /// </summary>
        public bool IsModeRange => !AllEnumHaveSameValues(
            GetPropertyValues(data => data.Mode, nameof(IsModeRange))?.Select(x => (int)x)?.ToArray());

        public string ModeTitle => "Mode";

        public DisplayValue ModeDisplayValue
        {
            get
            {
                // The display value captures the current Mode and whether the records hold more
                // than one mode, and it is rebuilt after ResetModeDisplayValue.
                return modeDisplayValue != null ? modeDisplayValue : modeDisplayValue = new DisplayValue(this, Mode, IsModeRange, nameof(ModeDisplayValue));
            }
        }

        protected void ResetModeDisplayValue()
        {
            modeDisplayValue = null;

            OnPropertyChanged(nameof(ModeDisplayValue));
            OnDisplayValueReset();
        }


        private DisplayValue modeDisplayValue;
        private static Dictionary<ClearanceCheckingMode, string> availableModes;

        #endregion

        /// <summary>
        /// After the base notification, each editable property and its current-data counterpart is
        /// re-raised, and both display caches are dropped so that bindings reread them.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Clearance));
            ResetClearanceDisplayValue();

            OnPropertyChanged(nameof(Mode));
            ResetModeDisplayValue();

            OnPropertyChanged(nameof(CurrentDataClearance));
            OnPropertyChanged(nameof(CurrentDataMode));
        }

        public override void ResetDisplayValues()
        {
            // The try/finally guarantees that EndDisplayValueBatchReset runs even if a reset
            // throws, so the batch is always closed.
            BeginDisplayValueBatchReset();
            try
            {
                ResetClearanceDisplayValue();
                ResetModeDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsClearanceChanged || IsModeChanged;

        #region Specified properties for edit rule
        /// <summary>
        /// The setter returns early when the scope is unchanged and otherwise writes it into
        /// RuleData through SetProperty.
        /// </summary>
        public IScopeData MeasureTo { get { return RuleData?.MeasureTo; } set { if (Equals(MeasureTo, value)) { return; } SetProperty(RuleData, value, o => o.MeasureTo); } }
        public string MeasureToStr { get => intMeasureToStr; set => Set(ref intMeasureToStr, value, nameof(MeasureToStr)); }
        public string CurrentMeasureToTypeDescription
        {
            get
            {
                // Returns an empty description when there is no scope or the scope is predefined.
                if (MeasureTo == null || MeasureTo.IsPredefined) { return string.Empty; }
                return EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);
            }
        }
        public ScopeType CurrentMeasureToType
        {
            // Falls back in order to the explicitly set type, then the current rule's scope type,
            // then the first available scope, and finally the default ScopeType when the list is
            // empty.
            get { return currentMeasureToType ?? RuleData?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault(); }
            set { SetAndRun(ref currentMeasureToType, value, () => OnPropertyChanged(nameof(CurrentMeasureToTypeDescription))); }
        }
        /// <summary>
        /// Computed once per instance from the default binary scopes, keeping only those whose
        /// group is in SupportedScopeGroups.
        /// </summary>
        public List<ScopeType> AvailableScopes => availableScopes ?? (availableScopes = ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList());

        private bool IsScopeTypeSupported(ScopeType scopeType)
        {
            var scopeGroup = scopeType.ToScopeGroupType(out _);
            return SupportedScopeGroups.Contains(scopeGroup);
        }
        #endregion Specified properties for edit rule

        protected override void OnCurrentRuleChanged()
        {
            // Refreshes the scope name and notification for the new rule and copies its scope
            // type; when MeasureTo is null, the previous explicit type is kept.
            MeasureToStr = MeasureTo?.Name;
            OnPropertyChanged(nameof(MeasureTo));

            if (MeasureTo != null)
            {
                CurrentMeasureToType = MeasureTo.Type;
            }

            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public LengthValue CurrentDataClearance
        {
            get => GetPropertyValue(data => data.Clearance, nameof(CurrentDataClearance));
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    // Writes only the current data record, in a transaction, with the clearance
                    // display reset deferred until commit.
                    SetPropertyValue(data => data.Clearance, value, nameof(CurrentDataClearance));
                    EditingService.ExecuteOnCommit(this, x => x.ResetClearanceDisplayValue());
                });
            }
        }

        public ClearanceCheckingMode CurrentDataMode
        {
            get => GetPropertyValue(data => data.Mode, nameof(CurrentDataMode));
            set
            {
                // Unlike CurrentDataClearance, this write is not wrapped in a transaction, and the
                // mode display value is reset at once.
                SetPropertyValue(data => data.Mode, value, nameof(CurrentDataMode));
                ResetModeDisplayValue();
            }
        }
        private string intMeasureToStr;
        private ScopeType? currentMeasureToType;
        private List<ScopeType> availableScopes;

        public override string Name => "SilkToSolderMaskClearance";

        public override string Title => "Silk To Solder Mask Clearance";

        public override RuleClassType RuleClassType => RuleClassType.Clearance;
    }
}
