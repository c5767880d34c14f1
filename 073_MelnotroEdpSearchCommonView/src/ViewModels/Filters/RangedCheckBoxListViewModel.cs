/*
 * A check-box list filter that also carries one numeric range item. Groups flagged IsRange go to
 * the range item for both selection and limits; all other groups go to the base list. When the
 * range item becomes selected, every checked value is cleared. While the range is selected, the
 * flat list holds only the range item. Values with a DigitalValue are matched against the selected
 * bounds. GetSelected returns the range only when no check box is ticked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Services;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters
{
    public class RangedCheckBoxListViewModel : CheckBoxesFieldFilterViewModel, IRangeFilter
    {
        public RangedCheckBoxListViewModel(string id, string name, bool isMostRelevant, IList<ParameterFilterValueViewModel> values,
             FilterGroup group, SearchTextViewModel searchTextViewModel, ParameterFiltersViewModel parentViewModel, RangeFilterValueViewModel rangeItem)
            : base(id, name, isMostRelevant, values, false, group, searchTextViewModel, parentViewModel)
        {
            RangeItem = rangeItem;
            // The subscriptions tie the list to the range item: selecting the range clears the
            // check boxes, and a change to the min/max range refreshes the view.
            RangeItem.PropertyChanged += RangeItem_PropertyChanged;
            RangeItem.MinMaxRangeChanged += RangeItem_MinMaxRangeChanged;
        }

        private void RangeItem_MinMaxRangeChanged(object sender, System.EventArgs e)
        {
            this.RefreshView();
        }

        public RangeFilterValueViewModel RangeItem { get; }

        private void RangeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when the range becomes selected; deselecting it leaves the check boxes as
            // they are.
            if (e.PropertyName == nameof(FilterValueViewModel.IsSelected) && RangeItem.IsSelected)
            {
                foreach (var value in Values)
                {
                    value.IsSelected = false;
                }
            }
        }

        public override void SetSelected(FilterGroup group)
        {
            if (group.IsRange)
            {
                RangeItem.SetSelected(group.Min, group.Max);
            }
            else
            {
                base.SetSelected(group);
            }
        }

        public override void Update(FilterGroup group)
        {
            if (group.IsRange)
            {
                RangeItem.SetLimit(group.Min, group.Max);
            }
            else
            {
                base.Update(group);
            }
        }

        protected override IEnumerable<ParameterFilterValueViewModel> GetFlatList()
        {
            // While the range is selected, the ordinary values drop out of the flat list, and so
            // out of the breadcrumbs as well.
            if (RangeItem.IsSelected)
            {
                return new[] { RangeItem };
            }

            return base.GetFlatList();
        }

        protected override bool CustomFilterMatchConditions(ParameterFilterValueViewModel filter)
        {
            // Values without a numeric value fall back to the base matching rules.
            if (filter.DigitalValue.HasValue)
            {
                // Both bounds are inclusive, and a missing bound is open. With min 10 and max 100,
                // the values 10 and 100 pass and 101 fails. With no max set, every value of at
                // least 10 passes.
                return (!RangeItem.SelectedMin.HasValue || RangeItem.SelectedMin <= filter.DigitalValue.Value)
                    && (!RangeItem.SelectedMax.HasValue || RangeItem.SelectedMax >= filter.DigitalValue.Value);
            }

            return base.CustomFilterMatchConditions(filter);
        }

        public override IEnumerable<ParameterFilterValueViewModel> BreadCrumpValues => GetFlatList().Where(v => v.IsSelected);

        public override FilterGroup GetSelected()
        {
            // Each selected Value is cast to ParameterFilterValue; a value of any other type
            // throws.
            var compareValues = Values.Where(v => v.IsSelected).Select(v => (ParameterFilterValue)v.Value).ToList();

            // Ticked check boxes take precedence: the range group is returned only when the range
            // is selected and nothing is ticked.
            if (RangeItem.IsSelected && !compareValues.Any())
            {
                return RangeItem.GetSelected();
            }

            // Returns a non-range group, whose value list may be empty when nothing is ticked and
            // the range is not selected.
            return new FilterGroup(Id, Name, Group.Hrid, false, compareValues, Group.ValueDescriptor);
        }

        public void ResetRange() => RangeItem.Reset();
    }
}
