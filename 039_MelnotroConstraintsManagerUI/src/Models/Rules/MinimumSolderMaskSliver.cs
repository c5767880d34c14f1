/*
 * Edits one length, Sliver, for a manufacturing rule, together with the binary "measure to" scope
 * the rule is checked against. Reads go through GetPropertyValue or GetPropertyValues. Writes run
 * inside an EditingService transaction, and on commit they drop the cached SliverDisplayValue so
 * it is rebuilt from the current minimum and maximum. The measure-to type comes from a local
 * override first, then the stored scope's type, then the first available scope. OnGroupTypeChanged
 * and OnCurrentRuleChanged keep that override in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Melnotro.Data.Dimensional;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("MinimumSolderMaskSliver", "Solder Mask Sliver", RuleClassType.Manufacturing)]
    public class MinimumSolderMaskSliver : BaseRule<MinimumSolderMaskSliverData>, IBinaryRule
    {
        /// <summary>
        /// Cached display value; null means it is rebuilt on the next read of SliverDisplayValue.
        /// </summary>
        private DisplayValue sliverDisplayValue;
        private string intMeasureToStr;
        /// <summary>
        /// Stays null until it is assigned, and while null the CurrentMeasureToType getter falls
        /// back to the stored scope or the first available scope.
        /// </summary>
        private ScopeType? currentMeasureToType;
        /// <summary>
        /// Built on first read of AvailableScopes; the shown code never clears it.
        /// </summary>
        private List<ScopeType> availableScopes;

        #region Overrides of BaseRulePresenter

        protected override void Initialize()
        {
            // Registers Sliver as a compatible property: the reader pulls Sliver from one data
            // item, and the comparer counts two items as equal when their Sliver lengths are
            // equal.
            RegisterCompatibleProperty(nameof(Sliver), SliverTitle,
                x => this.GetDataValue(x, (MinimumSolderMaskSliverData d) => d.Sliver),
                (d1, d2) => CompareValues(d1, d2, (MinimumSolderMaskSliverData data1, MinimumSolderMaskSliverData data2) => data1.Sliver == data2.Sliver),
                false);
        }

        #endregion

        public override bool IsSimple => true;

        protected override void OnGroupTypeChanged()
        {
            // Component and Net groups leave the measure-to type alone, and so does any other
            // group that ToScopeType maps to null.
            if (GroupType != ScopeGroupType.Component && GroupType != ScopeGroupType.Net)
            {
                ScopeType? type = GroupType.ToScopeType();
                if (type == null)
                {
                    return;
                }

                CurrentMeasureToType = type.Value;
            }
        }

        public MinimumSolderMaskSliver()
        {
            // Registered as a delegate so each read gets the current instance, even after a reset
            // has replaced the cached one.
            RegisterDisplayProperty(nameof(SliverDisplayValue), () => SliverDisplayValue);
        }

        public override bool AllowEmpty => false;

        #region Sliver

        [OverviewProperty(nameof(Sliver))]
        [ExportProperty(nameof(Sliver), nameof(Sliver), null, 0, true)]
        public LengthValue Sliver
        {
            get { return GetPropertyValue(data => data.Sliver); }
            set
            {
                // Uses SetPropertyValues, unlike CurrentDataSliver, and defers the display reset
                // to commit so the rebuilt range reflects committed values.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Sliver, value, nameof(Sliver));
                    EditingService.ExecuteOnCommit(this, obj =>
                    {
                        obj.ResetSliverDisplayValue();
                    });
                });
            }
        }

        public bool IsSliverChanged
        {
            get
            {
                // A null array counts as unchanged; otherwise any set flag wins, e.g. [false,
                // true] gives true.
                bool[] flags = GetPropertyValues(data => data.IsSliverChanged);
                if (flags == null)
                {
                    return false;
                }

                return flags.Any(x => x);
            }
        }

        public string SliverTitle => nameof(Sliver);

        /// <summary>
        /// Captures SliverFrom and SliverTo when built, e.g. slivers of 0.1 and 0.3 give a range of
        /// 0.1 to 0.3, so it has to be reset whenever the data changes.
        /// </summary>
        public DisplayValue SliverDisplayValue => sliverDisplayValue ?? (sliverDisplayValue = new DisplayValue(this, SliverFrom, SliverTo, nameof(SliverDisplayValue)));

        /// <summary>
        /// Clearing the cache before raising the change makes bindings rebuild the value from fresh
        /// bounds.
        /// </summary>
        protected void ResetSliverDisplayValue()
        {
            sliverDisplayValue = null;
            OnPropertyChanged(nameof(SliverDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Null when GetPropertyValues returns null; otherwise the smallest Sliver among the values
        /// it returns.
        /// </summary>
        public LengthValue? SliverFrom => GetPropertyValues(data => data.Sliver)?.Min();

        public LengthValue? SliverTo => GetPropertyValues(data => data.Sliver)?.Max();

        #endregion

        #region Overrides of BaseRule

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            // Base notifications run first, then Sliver, the display value and the single-item
            // view are refreshed.
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Sliver));
            ResetSliverDisplayValue();
            OnPropertyChanged(nameof(CurrentDataSliver));
        }

        public override void ResetDisplayValues()
        {
            // The finally block ends the batch even if the reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetSliverDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsSliverChanged;

        #endregion

        #region IBinaryRulePresenter

        #region Measure to

        public IScopeData MeasureTo
        {
            get => ((BinaryRuleData)RuleData)?.MeasureTo;
            set
            {
                // Skips SetProperty when the new scope equals the stored one.
                if (Equals(MeasureTo, value))
                {
                    return;
                }

                SetProperty(RuleData, value, o => o.MeasureTo);
            }
        }

        public string MeasureToStr
        {
            get => intMeasureToStr;
            set => Set(ref intMeasureToStr, value);
        }

        public string CurrentMeasureToTypeDescription
        {
            get
            {
                // A missing or predefined scope shows no type text.
                if (MeasureTo == null || MeasureTo.IsPredefined)
                {
                    return String.Empty;
                }

                return EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);
            }
        }

        public ScopeType CurrentMeasureToType
        {
            // For example, with no override and no stored scope, the first entry of
            // AvailableScopes is used, or the enum default if the list is empty.
            get => currentMeasureToType ?? ((BinaryRuleData)RuleData)?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
            // The description depends on the type, so its change is raised together with it.
            set => SetAndRun(ref currentMeasureToType, value, () => OnPropertyChanged(nameof(CurrentMeasureToTypeDescription)));
        }

        /// <summary>
        /// Keeps only default binary scopes whose group is in SupportedScopeGroups.
        /// </summary>
        public List<ScopeType> AvailableScopes => availableScopes ?? (availableScopes = ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList());

        private bool IsScopeTypeSupported(ScopeType scopeType)
        {
            ScopeGroupType scopeGroupType = scopeType.ToScopeGroupType(out _);
            return SupportedScopeGroups.Contains(scopeGroupType);
        }

        #endregion

        #region Overrides of BaseRulePresenter

        protected override void OnCurrentRuleChanged()
        {
            // When the new rule has no scope, the previous type override is kept.
            MeasureToStr = MeasureTo?.Name;
            OnPropertyChanged(nameof(MeasureTo));
            if (MeasureTo != null)
            {
                CurrentMeasureToType = MeasureTo.Type;
            }

            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        #endregion

        #endregion

        /// <summary>
        /// Single-item counterpart of Sliver: it writes through SetPropertyValue and reports
        /// changes under its own name.
        /// </summary>
        public LengthValue CurrentDataSliver
        {
            get { return GetPropertyValue(data => data.Sliver); }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Sliver, value, nameof(CurrentDataSliver));
                    EditingService.ExecuteOnCommit(this, x => x.ResetSliverDisplayValue());
                });
            }
        }

        public override string Name => "MinimumSolderMaskSliver";

        public override string Title => "Solder Mask Sliver";

        public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
    }
}
