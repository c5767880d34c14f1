/*
 * A clearance rule's editing model over ComponentClearanceData items. Some properties aggregate
 * every selected item, through single values, min/max ranges and "changed" flags, and write back
 * with SetPropertyValues; the CurrentData* properties read and write with SetPropertyValue
 * instead. Initialize registers a formatter and a comparer for each property, so rules can be
 * shown and compared field by field. Horizontal and ShowActual keep cached DisplayValue objects,
 * which are dropped when data changes or when an edit transaction commits. CurrentMeasureToType is
 * set from group type changes and from the current rule's MeasureTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;


namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("ComponentClearance", "Component Clearance", RuleClassType.Clearance, ScopeGroupType.ObjectKind)]
    public class ComponentClearance : BaseRule<ComponentClearanceData>, IBinaryRule
    {
        /// <summary>
        /// Each registration pairs a display getter, wrapped by GetDataValue, with a comparer.
        /// Rooms and Footprints are not fields of the data: they are formatted and compared through
        /// FormatScopesData and CompareScopesData, filtered by ScopeType.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty(nameof(MeasureTo), "Component Clearance To",
                x => GetDataValue(x, d => FormatScopeData(d.MeasureTo)),
                (d, d1) => CompareValues(d, d1, (data1, data2) => CompareScopeData(data1.MeasureTo, data2.MeasureTo)),
                true);
            RegisterCompatibleProperty("Rooms", "Rooms",
                x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Room)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Room), true);
            RegisterCompatibleProperty("Footprints", "Footprints",
                x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint), true);
            // When VerticalMode is Infinity, the stored length is shown as UndefinedValue rather
            // than its number. The comparer still checks both the mode and the length.
            RegisterCompatibleProperty(nameof(Vertical), "Minimum Vertical Clearance",
                x => GetDataValue(x, d => d.VerticalMode != VerticalClearanceMode.Infinity ? d.Vertical : UndefinedValue),
                CompareVerticalProperty, false);
            RegisterCompatibleProperty(nameof(Horizontal), "Minimum Horizontal Clearance",
                x => GetDataValue(x, d => d.Horizontal),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Horizontal == data2.Horizontal), false);
            RegisterCompatibleProperty(nameof(ShowActual), "Show Actual violation distance",
                x => GetDataValue(x, d => BoolConverter.Convert(d.ShowActual)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ShowActual == data2.ShowActual), false);
            RegisterCompatibleProperty("DontCheckWithout3DBody", "Do not check components without 3D body",
                x => GetDataValue(x, d => BoolConverter.Convert(d.DontCheckWithout3DBody)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.DontCheckWithout3DBody == data2.DontCheckWithout3DBody), false);
            RegisterCompatibleProperty("CheckByBoundary", "Check clearance by component boundary",
                x => GetDataValue(x, d => BoolConverter.Convert(d.CheckByBoundary)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.CheckByBoundary == data2.CheckByBoundary), false);
            // The displayed value is a boolean, but the comparer checks the whole VerticalMode,
            // not only whether it is Infinity.
            RegisterCompatibleProperty(nameof(IsInfiniteVertical), "Infinity Vertical Clearance",
                x => GetDataValue(x, d => BoolConverter.Convert(d.VerticalMode == VerticalClearanceMode.Infinity)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.VerticalMode == data2.VerticalMode), false);
        }
        
        /// <summary>
        /// Returns false when IsPassedDataCorrect rejects the inputs, then requires equal modes
        /// before equal lengths. For example, Specified 10 against Specified 10 gives true, while
        /// Infinity against Specified gives false whatever the lengths are.
        /// </summary>
        private bool CompareVerticalProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            if (!IsPassedDataCorrect(ruleData1, ruleData2, out var data1, out var data2))
            {
                return false;
            }
            if (data1.VerticalMode != data2.VerticalMode)
            {
                return false;
            }
            return data1.Vertical == data2.Vertical;
        }

        public VerticalClearanceMode VerticalClearanceMode
        {
            get => GetPropertyValue(data => data.VerticalMode);
            set => SetPropertyValues(data => data.VerticalMode, value, nameof(VerticalClearanceMode));
        }
        
        /// <summary>
        /// True when the selected items do not all share one VerticalMode. The enum is cast to int
        /// because AllEnumHaveSameValues is given integers.
        /// </summary>
        public bool IsVerticalClearanceModeRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.VerticalMode)?.Select(x => (int)x));
        
        public LengthValue Vertical
        {
            get => GetPropertyValue(data => data.Vertical);
            set
            {
                SetPropertyValues(data => data.Vertical, value, nameof(Vertical));
                // The availability flag is raised after every vertical write.
                OnPropertyChanged("IsVerticalAvailable");
            }
        }

        public bool IsVerticalChanged => GetPropertyValues(data => data.IsVerticalChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// True only if every selected item is Specified. A null value list gives false.
        /// </summary>
        public bool IsVerticalAvailable => GetPropertyValues(data => data.VerticalMode)?.All(x => x == VerticalClearanceMode.Specified) ?? false;
        /// <summary>
        /// VerticalFrom and VerticalTo bound the range of selected vertical lengths, and are null
        /// when no values come back.
        /// </summary>
        public LengthValue? VerticalFrom => GetPropertyValues(data => data.Vertical)?.Min();
        public LengthValue? VerticalTo => GetPropertyValues(data => data.Vertical)?.Max();        
        public bool IsInfiniteVertical
        {
            get => GetPropertyValue(data => data.VerticalMode) == VerticalClearanceMode.Infinity;
            // Writes through SetPropertyValue rather than the plural setter. False maps to
            // Specified, never back to any other mode.
            set => SetPropertyValue(data => data.VerticalMode, value ? VerticalClearanceMode.Infinity : VerticalClearanceMode.Specified, nameof(IsInfiniteVertical));
        }        
        
        /// <summary>
        /// Predefined and Unknown group types leave the measure type alone. Other group types are
        /// mapped to a ScopeType, and a group with no mapping also leaves it unchanged.
        /// </summary>
        protected override void OnGroupTypeChanged()
        {
            if (GroupType != ScopeGroupType.PredefinedScopeGroup && GroupType != ScopeGroupType.Unknown)
            {
                var measureType = GroupType.ToScopeType();
                if (measureType == null)
                {
                    return;
                }
                CurrentMeasureToType = measureType.Value;
            }
        }

        /// <summary>
        /// ObjectKind is the only supported group, and it limits AvailableScopes to scope types in
        /// that group.
        /// </summary>
        public ComponentClearance()
        {
            SupportedScopeGroups.Add(ScopeGroupType.ObjectKind);

            RegisterDisplayProperty(nameof(HorizontalDisplayValue), () => HorizontalDisplayValue);
            RegisterDisplayProperty(nameof(ShowActualDisplayValue), () => ShowActualDisplayValue);
        }

        public override bool AllowEmpty => false;

        #region Horizontal

        [OverviewProperty("Horizontal", 0)]
        [ExportProperty(nameof(Horizontal), "Horizontal")]
        public LengthValue Horizontal 
        { 
            get => GetPropertyValue(data => data.Horizontal);
            // The write runs inside a transaction. The display-value reset is deferred until
            // commit, so the cached range is rebuilt from the committed values.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(data => data.Horizontal, value, nameof(Horizontal));
                EditingService.ExecuteOnCommit(this, obj => obj.ResetHorizontalDisplayValue());
            });
        }
        
        public bool IsHorizontalChanged => GetPropertyValues(data => data.IsHorizontalChanged)?.Any(x => x) ?? false;

        public string HorizontalTitle => nameof(Horizontal);

        private DisplayValue horizontalDisplayValue;
        /// <summary>
        /// Built lazily from the current min and max horizontal values, and cached until
        /// ResetHorizontalDisplayValue clears it.
        /// </summary>
        public DisplayValue HorizontalDisplayValue => horizontalDisplayValue ?? (horizontalDisplayValue = new DisplayValue(this, HorizontalFrom, HorizontalTo));

        /// <summary>
        /// Clears the cache, raises the change, then calls OnDisplayValueReset.
        /// </summary>
        protected void ResetHorizontalDisplayValue()
        {
            horizontalDisplayValue = null;
            OnPropertyChanged(nameof(HorizontalDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? HorizontalFrom => GetPropertyValues(data => data.Horizontal)?.Min();

        public LengthValue? HorizontalTo => GetPropertyValues(data => data.Horizontal)?.Max();

        #endregion Horizontal

        #region ShowActual

        [OverviewProperty("Actual", 1)]
        [ExportProperty(nameof(ShowActual), "Actual", null, 1)]
        public bool? ShowActual
        {
            // Gives null when the selected items disagree. For example, {true, true} gives true
            // and {true, false} gives null.
            get => AllBoolHaveSameValues(GetPropertyValues(data => data.ShowActual)) ? GetPropertyValue(data => data.ShowActual) : (bool?)null;
            set
            {
                // A null assignment is ignored, so the mixed state can only be read, never
                // written.
                if (value.HasValue)
                {
                    SetPropertyValues(data => data.ShowActual, value.Value, nameof(ShowActual));
                }
            }
        }

        public bool IsShowActualChanged => GetPropertyValues(data => data.IsShowActualChanged)?.Any(x => x) ?? false;
        public string ShowActualTitle => "Actual";
        private DisplayValue showActualDisplayValue;
        public DisplayValue ShowActualDisplayValue => showActualDisplayValue ?? (showActualDisplayValue = new DisplayValue(this, ShowActual));

        protected void ResetShowActualDisplayValue()
        {
            showActualDisplayValue = null;
            OnPropertyChanged(nameof(ShowActualDisplayValue));
            OnDisplayValueReset();
        }

        #endregion ShowActual

        /// <summary>
        /// After the base notification, every aggregate and CurrentData* property is re-raised, and
        /// both display caches are dropped.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Horizontal));
            ResetHorizontalDisplayValue();
            OnPropertyChanged(nameof(ShowActual));
            ResetShowActualDisplayValue();            
            OnPropertyChanged(nameof(CurrentDataVertical));
            OnPropertyChanged(nameof(CurrentDataHorizontal));
            OnPropertyChanged(nameof(CurrentDataShowActual));
            OnPropertyChanged(nameof(CurrentDataDontCheckWithout3DBody));
            OnPropertyChanged(nameof(CurrentDataCheckByBoundary));
            
        }

        /// <summary>
        /// Both resets run inside a batch. The finally block makes EndDisplayValueBatchReset run
        /// even if a reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetHorizontalDisplayValue();
                ResetShowActualDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }



        /// <summary>
        /// Combines only the horizontal and ShowActual change flags.
        /// </summary>
        public override bool IsChanged => IsHorizontalChanged ||
                                          IsShowActualChanged;

        public IScopeData MeasureTo
        {
            // Reads through a cast to BinaryRuleData, and gives null when RuleData is null.
            get => ((BinaryRuleData)RuleData)?.MeasureTo;
            set
            {
                // Equal values return early, so SetProperty is not called for a no-op assignment.
                if (Equals(MeasureTo, value))
                {
                    return;
                }

                SetProperty(RuleData, value, o => o.MeasureTo);
            }
        }
        
        private string intMeasureToStr;
        public string MeasureToStr
        {
            get => intMeasureToStr;
            set => Set(ref intMeasureToStr, value);
        }

        public string CurrentMeasureToTypeDescription
        {
            get
            {
                // No target, or a predefined one, has no type label.
                if (MeasureTo == null || MeasureTo.IsPredefined)
                {
                    return string.Empty;
                }
                return EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);
            }
        }

        private ScopeType? currentMeasureToType;
        public ScopeType CurrentMeasureToType
        {
            // Falls back in order: the explicitly set type, then the rule data's MeasureTo type,
            // then the first available scope. If AvailableScopes is empty, the enum default is
            // used.
            get => currentMeasureToType ?? ((BinaryRuleData)RuleData)?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
            set => SetAndRun(ref currentMeasureToType, value, () =>
            {
                OnPropertyChanged(nameof(CurrentMeasureToTypeDescription));
            });
        }
        
        private List<ScopeType> availableScopes;
        public List<ScopeType> AvailableScopes
        {
            get
            {
                // Computed once and cached. It depends on SupportedScopeGroups, which the
                // constructor fills before any access.
                return availableScopes ?? (availableScopes = ScopeData
                    .GetDefaultAvailableBinaryScopes()
                    .Where(IsScopeTypeSupported)
                    .ToList());
            }
        }

        private bool IsScopeTypeSupported(ScopeType scopeType)
        {
            // The out flag from ToScopeGroupType is discarded. Only the group is matched.
            var groupType = scopeType.ToScopeGroupType(out bool _);
            return SupportedScopeGroups.Contains(groupType);
        }

        /// <summary>
        /// Keeps the text, the MeasureTo binding and the measure type in step with the newly
        /// selected rule, then refreshes the scope-parts collection.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            MeasureToStr = MeasureTo?.Name;
            OnPropertyChanged(nameof(MeasureTo));
            if (MeasureTo != null)
            {
                CurrentMeasureToType = MeasureTo.Type;
            }
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// The CurrentData* properties read and write through the single-value GetPropertyValue and
        /// SetPropertyValue, unlike the aggregate properties above.
        /// </summary>
        public LengthValue CurrentDataVertical
        {
            get => GetPropertyValue(data => data.Vertical);
            set => SetPropertyValue(data => data.Vertical, value, nameof(CurrentDataVertical));
        }

        public LengthValue CurrentDataHorizontal
        {
            get => GetPropertyValue(data => data.Horizontal);
            // As with Horizontal, the horizontal display cache is reset only once the transaction
            // commits.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Horizontal, value, nameof(CurrentDataHorizontal));
                EditingService.ExecuteOnCommit(this, x => x.ResetHorizontalDisplayValue());
            });
        }

        public bool CurrentDataShowActual
        {
            get => GetPropertyValue(data => data.ShowActual);
            // The ShowActual display cache is reset on commit, so it picks up the new value.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.ShowActual, value, nameof(CurrentDataShowActual));
                EditingService.ExecuteOnCommit(this, x => x.ResetShowActualDisplayValue());
            });
        }

        public bool CurrentDataDontCheckWithout3DBody
        {
            get => GetPropertyValue(data => data.DontCheckWithout3DBody);
            set => SetPropertyValue(data => data.DontCheckWithout3DBody, value, nameof(CurrentDataDontCheckWithout3DBody));
        }

        public bool CurrentDataCheckByBoundary
        {
            get => GetPropertyValue(data => data.CheckByBoundary);
            set => SetPropertyValue(data => data.CheckByBoundary, value, nameof(CurrentDataCheckByBoundary));
        }

        /// <summary>
        /// Name matches the identifier given in ExportRule.
        /// </summary>
        public override string Name => "ComponentClearance";

        public override string Title => "Component Clearance";
        public override RuleClassType RuleClassType => RuleClassType.Clearance;
    }
}
