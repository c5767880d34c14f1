using System;
using System.Globalization;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Services;

namespace Melnotro.Edp.Search.Common.View.ViewModels
{
    /// <summary>
    /// The range of a filter group: its limits (the values the results span) and the range chosen
    /// within them. With limited extremums a chosen bound never lies outside the limits.
    /// </summary>
    public class RangeFilterValueViewModel : ParameterFilterValueViewModel
    {
        private readonly FilterGroup group;
        private readonly bool limitRangeExtremums;

        public RangeFilterValueViewModel(IEventManager eventManager, FilterGroup group, bool limitRangeExtremums)
            : base(eventManager, new ParameterFilterValue(group.Id, group.Name, (long?)null), group.ValueDescriptor)
        {
            this.group = group;
            this.limitRangeExtremums = limitRangeExtremums;
            Min = group.Min;
            Max = group.Max;
        }

        /// <summary>Raised when the limits or the chosen range change.</summary>
        public event EventHandler MinMaxRangeChanged;

        public double Min { get; private set; }

        public double Max { get; private set; }

        public double? SelectedMin { get; private set; }

        public double? SelectedMax { get; private set; }

        public override string DisplayValue => string.Format(CultureInfo.InvariantCulture, "{0} - {1}", SelectedMin ?? Min, SelectedMax ?? Max);

        public override string BreadcrumpText => DisplayValue;

        public void SetLimit(double min, double max)
        {
            Min = min;
            Max = max;
            if (limitRangeExtremums)
            {
                SelectedMin = SelectedMin.HasValue ? Math.Min(Math.Max(SelectedMin.Value, min), max) : (double?)null;
                SelectedMax = SelectedMax.HasValue ? Math.Max(Math.Min(SelectedMax.Value, max), min) : (double?)null;
            }

            OnRangeChanged();
        }

        public void SetSelected(double min, double max)
        {
            SelectedMin = limitRangeExtremums ? Math.Max(min, Min) : min;
            SelectedMax = limitRangeExtremums ? Math.Min(max, Max) : max;
            IsSelected = true;
            OnRangeChanged();
        }

        public void Reset()
        {
            SelectedMin = null;
            SelectedMax = null;
            IsSelected = false;
            OnRangeChanged();
        }

        /// <summary>The chosen range as a range filter of the group (an open bound at its limit).</summary>
        public FilterGroup GetSelected() =>
            new FilterGroup(group.Id, group.Name, group.Hrid, group.IsMostRelevant, SelectedMin ?? Min, SelectedMax ?? Max, group.ValueDescriptor);

        private void OnRangeChanged()
        {
            RaisePropertyChanged(nameof(DisplayValue));
            MinMaxRangeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
