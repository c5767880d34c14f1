/*
 * Exposes the SMD-to-corner routing rule's single Distance value to the constraints editor by
 * reading and writing it through the base rule's data accessors. Writes through Distance or
 * CurrentDataDistance run inside an editing transaction and queue a reset of the cached distance
 * display range for when the transaction commits. That range is built on first read from the
 * smallest and largest stored distances, then kept until a reset discards it. Reset triggers are
 * data-change notifications, a current-rule switch, commits, and batch resets of all display
 * values.
 */
using Melnotro.ConstraintsManager.Abstractions.Contract;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.ScopeParts;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Registered for the Net scope group both in the export attribute and in the constructor, and
    /// reports the Routing rule class.
    /// </summary>
    [ExportRule("SMDToCorner", "SMD to Corner", RuleClassType.Routing, ScopeGroupType.Net)]
    public class SMDToCorner : BaseRule<SMDToCornerData>
    {
        /// <summary>
        /// Registers three comparable properties: Footprints and Layers are formatted and compared
        /// through their Component and Layer scopes, while Distance is shown raw and matches only
        /// when both distances are equal.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Footprints", "Footprints", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Component)), (d, d1) => CompareScopesData(d, d1, ScopeType.Component), true);
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)), (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
            RegisterCompatibleProperty("Distance", DistanceTitle, x => GetDataValue(x, d => d.Distance), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Distance == data2.Distance), false);
        }

        #region Constructors

        public SMDToCorner()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            // A delegate is registered rather than a value, so each read goes through the lazy
            // getter and sees a rebuilt range after a reset.
            RegisterDisplayProperty(nameof(DistanceDisplayValue), () => DistanceDisplayValue);
        }
        #endregion

        #region Stored Properties
        [OverviewProperty("Distance")]
        [ExportProperty("Distance", "Distance")]
        public LengthValue Distance
        {
	        get => GetPropertyValue<LengthValue>(data => data.Distance);
	        // The display-range reset is deferred to commit so the range is rebuilt from the
	        // committed values.
	        set => EditingService.DoInTransaction(() =>
	        {
		        SetPropertyValues(data => data.Distance, value, nameof(Distance));
		        EditingService.ExecuteOnCommit(this, obj =>
		        {
			        obj.ResetDistanceDisplayValue();
		        });
	        });
        }

		/// <summary>
		/// True when at least one underlying IsDistanceChanged flag is set; a null collection
		/// yields false because null == true is false.
		/// </summary>
		public bool IsDistanceChanged => GetPropertyValues<bool>(data=>data.IsDistanceChanged)?.Any(x=>x) == true;

        #endregion

        public string DistanceTitle => "Distance";

        private DisplayValue distanceDisplayValue;
        /// <summary>
        /// Cached after the first read; DistanceFrom and DistanceTo are captured at construction
        /// time, so later edits show only after ResetDistanceDisplayValue clears the cache.
        /// </summary>
        public DisplayValue DistanceDisplayValue =>
	        distanceDisplayValue ?? (distanceDisplayValue = new DisplayValue(this, DistanceFrom, DistanceTo, nameof(DistanceDisplayValue)));

        protected void ResetDistanceDisplayValue()
        {
	        distanceDisplayValue = null;
	        OnPropertyChanged(nameof(DistanceDisplayValue));
	        OnDisplayValueReset();
        }

        public LengthValue? DistanceFrom
        {
	        get
	        {
		        var values = GetPropertyValues(data => data.Distance);
		        // Distances of 0.2 mm and 0.5 mm give a From of 0.2 mm here and a To of 0.5 mm
		        // below; a null collection gives null for both.
		        return values == null ? null : (LengthValue?)values.Min();
	        }
        }

        public LengthValue? DistanceTo
        {
	        get
	        {
		        var values = GetPropertyValues(data => data.Distance);
		        return values == null ? null : (LengthValue?)values.Max();
	        }
        }

        #region Event Handlers

        /// <summary>
        /// Any data change can move the distance range, so the cache is dropped and both distance
        /// bindings are refreshed.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Distance));
			ResetDistanceDisplayValue();
			OnPropertyChanged(nameof(CurrentDataDistance));
        }

        #endregion

		public override void ResetDisplayValues()
		{
			// The reset is bracketed in a batch, and the finally block closes that batch even if
			// the reset throws.
			BeginDisplayValueBatchReset();

			try
			{
				ResetDistanceDisplayValue();
			}
			finally
			{
				EndDisplayValueBatchReset();
			}
		}

		public override bool IsChanged => IsDistanceChanged;
		#region Current Data

		protected override void OnCurrentRuleChanged()
        {
            if (CurrentDataScopeParts != null)
                CurrentDataScopeParts.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public LengthValue CurrentDataDistance
        {
            get => GetPropertyValue(data => data.Distance);
            // Writing one rule's distance can move the overall minimum or maximum, so the display
            // range is still reset on commit.
            set => EditingService.DoInTransaction(() =>
            {
				SetPropertyValue(data => data.Distance, value, nameof(CurrentDataDistance));
				EditingService.ExecuteOnCommit(this, x => x.ResetDistanceDisplayValue());
			});
        }

        #endregion

        public override string Name => "SMDToCorner";

        public override string Title => "SMD to Corner";

        public override RuleClassType RuleClassType => RuleClassType.Routing;
    }
}
