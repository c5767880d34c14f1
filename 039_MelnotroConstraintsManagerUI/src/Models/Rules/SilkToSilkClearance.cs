/*
 * Defines a clearance rule between silk elements that edits one length value across the rule's
 * data items and measures against a second, "measure to" scope. Setting Clearance writes the value
 * inside an editing transaction and registers a commit action that drops the cached display range,
 * so the next read rebuilds it from the current minimum and maximum. Data change notifications
 * raise the same property changes and reset the same cache. The measure-to side keeps the target
 * scope, a name string and a scope type, which falls back from an explicit choice, to the stored
 * scope's type, to the first available scope.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
	[ExportRule("SilkToSilkClearance", "Silk To Silk Clearance", RuleClassType.Clearance)]
	public class SilkToSilkClearance : BaseRule<SilkToSilkClearanceData>, IBinaryRule
	{
		protected override void Initialize()
		{
			// Registers Clearance as a comparable property: the value is read from each data item,
			// and two items match only when their clearance values are equal.
			RegisterCompatibleProperty(nameof(this.Clearance), this.ClearanceTitle, x => this.GetDataValue(x, d => d.Clearance), (d1, d2) => this.CompareValues(d1, d2, (d1, d2) => d1.Clearance == d2.Clearance));
		}

		public override bool IsSimple => true;

		protected override void OnGroupTypeChanged()
		{
			// None and Layer groups leave the measure-to type unchanged; other groups set it from
			// the mapped scope type, and a group with no mapping returns with no change.
			if (this.GroupType != ScopeGroupType.None && this.GroupType != ScopeGroupType.Layer)
			{
				var scope = this.GroupType.ToScopeType();
				if (scope == null)
					return;

				this.CurrentMeasureToType = scope.Value;
			}
		}

		public SilkToSilkClearance()
        {
			RegisterDisplayProperty(nameof(ClearanceDisplayValue), () => ClearanceDisplayValue);
        }

        public override bool AllowEmpty => false;

        /// <summary>
        /// Returns or sets the silk to silk clearance constraint
        /// </summary>
		[OverviewProperty(nameof(Clearance), 0)]
        [ExportProperty(nameof(Clearance), nameof(Clearance))]
        public LengthValue Clearance
        {
            get => this.GetPropertyValue(data => data.Clearance);
			// The display cache reset runs only when the transaction commits, through
			// ExecuteOnCommit, not at the moment of the write.
			set => this.EditingService.DoInTransaction(() =>
			{
				this.SetPropertyValues(data => data.Clearance, value, nameof(this.Clearance));
				this.EditingService.ExecuteOnCommit(this, obj => obj.ResetClearanceDisplayValue());
			});
        }

        /// <summary>
        /// Checks if the silk to silk clearance constraint have been changed
        /// </summary>
        public bool IsClearanceChanged
        {
            // True when any data item reports a changed clearance; a null collection yields false.
            get { return this.GetPropertyValues(data => data.IsClearanceChanged)?.Any(x => x) ?? false; }
        }

		public string ClearanceTitle => nameof(Clearance);

        /// <summary>
        /// Returns the silk to silk clearance display view model
        /// </summary>
        DisplayValue mClearanceDisplayValue;
        /// <summary>
        /// Built lazily from the current value range and kept until ResetClearanceDisplayValue
        /// clears it; for example, clearances of 5 and 8 give a display range from 5 to 8.
        /// </summary>
        public DisplayValue ClearanceDisplayValue => mClearanceDisplayValue ?? (mClearanceDisplayValue = new DisplayValue(this, this.ClearanceFrom, this.ClearanceTo, nameof(ClearanceDisplayValue)));
        protected void ResetClearanceDisplayValue()
        {
			// Clearing the field before raising the change makes the next read build a fresh
			// object with the new range.
			mClearanceDisplayValue = null;
            this.OnPropertyChanged(nameof(ClearanceDisplayValue));
            OnDisplayValueReset();
        }

		/// <summary>
		/// Null when there are no data values; otherwise the smallest clearance among them.
		/// </summary>
		public LengthValue? ClearanceFrom => this.GetPropertyValues(data => data.Clearance)?.Min();

		public LengthValue? ClearanceTo => this.GetPropertyValues(data => data.Clearance)?.Max();

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            this.OnPropertyChanged(nameof(this.Clearance));
            ResetClearanceDisplayValue();
			this.OnPropertyChanged(nameof(this.CurrentDataClearance));
        }

        public override void ResetDisplayValues()
        {
            // The reset is wrapped in a batch, and the finally block closes the batch even if the
            // reset throws.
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

        public override bool IsChanged => this.IsClearanceChanged;

        #region IBinaryRule implementatoin
		public IScopeData MeasureTo
		{
			get => ((BinaryRuleData)this.RuleData)?.MeasureTo;
			set
			{
				// An equal value returns early, so no property change is recorded.
				if (object.Equals(this.MeasureTo, value))
					return;

				this.SetProperty(this.RuleData, value, o => o.MeasureTo);
			}
		}

		private string intMeasureToStr;
		public string MeasureToStr
		{
			get => this.intMeasureToStr;
			set
			{
				_ = this.Set(ref this.intMeasureToStr, value);
			}
		}

		public string CurrentMeasureToTypeDescription
		{
			get
			{
				if (this.MeasureTo == null || this.MeasureTo.IsPredefined)
					return string.Empty;
				return EnumHelper<ScopeType>.GetDisplayShortValue(this.CurrentMeasureToType);
			}
		}

		private ScopeType? currentMeasureToType;
		public ScopeType CurrentMeasureToType
		{
			// Resolution order: the explicit selection, then the stored MeasureTo scope's type,
			// then the first available scope, or the enum default when that list is empty.
			get => this.currentMeasureToType ?? ((BinaryRuleData)this.RuleData)?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
			set
			{
				this.SetAndRun(ref this.currentMeasureToType, value, () => this.OnPropertyChanged(nameof(this.CurrentMeasureToTypeDescription)));
			}
		}

		private List<ScopeType> availableScopes;
		/// <summary>
		/// Cached after the first read; holds the default binary scopes whose group is in
		/// SupportedScopeGroups.
		/// </summary>
		public List<ScopeType> AvailableScopes => availableScopes ?? (availableScopes = ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList());

		private bool IsScopeTypeSupported(ScopeType scopeType)
		{
			var groupType = scopeType.ToScopeGroupType(out _);
			return this.SupportedScopeGroups.Contains(groupType);
		}

		protected override void OnCurrentRuleChanged()
		{
			// Syncs the name text and type from the new rule's MeasureTo; a null MeasureTo leaves
			// the previously chosen type in place.
			this.MeasureToStr = this.MeasureTo?.Name;
			this.OnPropertyChanged(nameof(this.MeasureTo));

			if (this.MeasureTo != null)
				this.CurrentMeasureToType = this.MeasureTo.Type;

			this.CurrentDataScopeParts?.NotifyCollectionChanged();
			this.OnPropertyChanged(nameof(this.CurrentDataScopeParts));
		}
		#endregion IBinaryRule implementatoin


        public LengthValue CurrentDataClearance
        {
            get => this.GetPropertyValue(data => data.Clearance);
            // Unlike Clearance, this writes through the single-value setter SetPropertyValue and
            // passes no property name.
            set => this.EditingService.DoInTransaction(() =>
            {
                this.SetPropertyValue(data => data.Clearance, value);
				this.EditingService.ExecuteOnCommit(this, x => x.ResetClearanceDisplayValue());
            });
        }

        public override string Name => "SilkToSilkClearance";
        public override string Title => "Silk To Silk Clearance";
        public override RuleClassType RuleClassType => RuleClassType.Clearance;
    }
}
