/*
 * Builds one faceted search result holding a category filter, a checked-value filter and a range
 * filter, and runs it through the converter's three steps. Those steps turn all filters into
 * groups, keep only groups with a selected value, and turn a group back into a request filter.
 * Groups are keyed by the server filter id, so the absence of _Category shows it was dropped.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.PartSearch.Views.PartSearch.Converters;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Xunit;

namespace Melnotro.Tests.PartSearchViews
{
    /// <summary>
    /// Part 069's parametric filters: the server's attribute filters become the panel's filter
    /// groups (the category filter left out, a range group spans its values), and a selected group
    /// goes back to the server as checked values or as a range a little wider than its bounds.
    /// </summary>
    public class PartFiltersTests
    {
        [Fact]
        public void Server_filters_become_filter_groups_and_selected_groups_go_back()
        {
            // Only the 0603 value is selected, so only the package group counts as selected; no
            // value of the tolerance range is.
            var result = new FacetedSearchResult
            {
                AttributeFilters = new List<AttributeFilter>
                {
                    new AttributeFilter { Id = "_Category", Name = "Category", Values = new List<AttributeFilterValue> { new AttributeFilterValue { Id = "1", Value = "Resistors" } } },
                    new AttributeFilter { Id = "pkg", Name = "Package", Values = new List<AttributeFilterValue>
                    {
                        new AttributeFilterValue { Id = "a", Value = "0603", Count = 4, Selected = true },
                        new AttributeFilterValue { Id = "b", Value = "0805", Count = 2 },
                    } },
                    new AttributeFilter { Id = "tol", Name = "Tolerance", IsRange = true, Values = new List<AttributeFilterValue>
                    {
                        new AttributeFilterValue { Id = "t1", Value = "1", RealValue = 1m },
                        new AttributeFilterValue { Id = "t5", Value = "5", RealValue = 5m },
                    } },
                },
            };

            var all = AttributeFilterConverter.ConvertAll(result);
            // Dictionary key order is not fixed, hence the sort before comparing.
            Assert.Equal(new[] { "pkg", "tol" }, all.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "0603", "0805" }, all["pkg"].Values.Select(v => v.Value));
            // The range group's Min and Max come from the smallest and largest RealValue, 1 and 5,
            // read back as doubles.
            Assert.Equal((1.0, 5.0), (all["tol"].Min, all["tol"].Max));

            var selected = AttributeFilterConverter.ConvertSelected(result);
            Assert.Equal(new[] { "pkg" }, selected.Keys);
            var back = AttributeFilterConverter.ConvertBackSelected(selected["pkg"]);
            Assert.Equal(new[] { "a" }, back.ValuesSet.CheckedValues.Select(v => v.Id));

            // Converting a range group back gives a range selection whose bounds are
            // invariant-culture text. The strict comparisons require the start to be below 1 and
            // the end above 5, not equal to them.
            var range = AttributeFilterConverter.ConvertBackSelected(all["tol"]).ValuesSet;
            Assert.True(range.IsRangeSelected);
            Assert.True(double.Parse(range.RangeStart, System.Globalization.CultureInfo.InvariantCulture) < 1.0);
            Assert.True(double.Parse(range.RangeEnd, System.Globalization.CultureInfo.InvariantCulture) > 5.0);
        }
    }
}
