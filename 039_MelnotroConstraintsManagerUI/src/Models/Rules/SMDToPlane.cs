/*
 * Exposes the SMD-to-plane rule's Distance value and its pads scope to the constraints editor,
 * reporting the PlanePadConnections rule class. Distance writes run inside an editing transaction
 * and queue a reset of the cached distance display range for when the transaction commits. That
 * range is built on first read from the smallest and largest stored distances, then kept until a
 * reset discards it. The pads scope is read from and written to RuleData. Its name is copied into
 * PadsScopeStr whenever the current rule changes.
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
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Registered for the Net scope group both in the export attribute and in the constructor.
    /// </summary>
    [ExportRule("SMDToPlane", "SMD to Plane", RuleClassType.PlanePadConnections, ScopeGroupType.Net)]
    public class SMDToPlane : BaseRule<SMDToPlaneData>
    {
        /// <summary>
        /// Footprints and Layers are formatted and compared through their Component and Layer
        /// scopes; Distance is shown raw and matches only when both distances are equal.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Footprints", "Footprints", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Component)), (d, d1) => CompareScopesData(d, d1, ScopeType.Component), true);
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)), (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
            RegisterCompatibleProperty("Distance", DistanceTitle, x => GetDataValue(x, d => d.Distance), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Distance == data2.Distance), false);
        }

        #region Constructors

        /// <summary>
        /// Builds a new Pad and Via list on every read, so a caller that changes the returned list
        /// leaves later reads unaffected.
        /// </summary>
        public List<ScopeType> AvailableScopes => new List<ScopeType>() { ScopeType.Pad, ScopeType.Via };

        public SMDToPlane()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            // A delegate is registered so each read goes through the lazy getter and sees a
            // rebuilt range after a reset.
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
		/// True when at least one IsDistanceChanged flag is set; a null collection yields false.
		/// </summary>
		public bool IsDistanceChanged => GetPropertyValues<bool>(data=>data.IsDistanceChanged)?.Any(x=>x) == true;

        #endregion

        public string DistanceTitle => "Distance";

        private DisplayValue distanceDisplayValue;
        /// <summary>
        /// Cached after the first read; the bounds are captured at construction, so edits show only
        /// after ResetDistanceDisplayValue clears the cache.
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
		        // Distances of 0.3 mm and 1.0 mm give a From of 0.3 mm here and a To of 1.0 mm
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
			// The finally block closes the batch even if the reset throws.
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

        /// <summary>
        /// Reads null when RuleData is null.
        /// </summary>
        public IScopeData  PadsScope
        {
            get => RuleData?.PadsScope;
            set
            {
                // An equal value returns early, so no SetProperty call is made for it.
                if (Equals(PadsScope, value))
                    return;

                SetProperty(RuleData, value, o => o.PadsScope);
            }
        }

        private string intPadsScopeStr;
        /// <summary>
        /// Backing text for the pads scope name; Set updates intPadsScopeStr through the base
        /// class.
        /// </summary>
        public string PadsScopeStr
                   {
            get => intPadsScopeStr;
            set => Set(ref intPadsScopeStr, value);
        }

        #region Current Data

        protected override void OnCurrentRuleChanged()
        {
            // A rule without a pads scope leaves PadsScopeStr null; PadsScope is raised afterwards
            // so its binding reads the new rule's scope.
            PadsScopeStr = PadsScope?.Name;
            OnPropertyChanged(nameof(PadsScope));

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

        public override string Name => "SMDToPlane";

        public override string Title => "SMD to Plane";

        public override RuleClassType RuleClassType => RuleClassType.PlanePadConnections;
    }
}
