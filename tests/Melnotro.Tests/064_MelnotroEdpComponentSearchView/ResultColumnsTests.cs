/*
 * Checks that ColumnManager first takes a source's default fields as its columns. Settings saved
 * as JSON and applied to a new manager restore column order, visibility and sort. Default fields
 * missing from the settings are added after the stored columns. Here ApplySettings runs before
 * EnsureColumns.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Tests.EdpUI;
using Newtonsoft.Json;
using Xunit;

namespace Melnotro.Tests.ComponentSearchView
{
    /// <summary>
    /// Part 064's result grid columns: a source's default fields at first, the columns a user
    /// arranged (stored as JSON by the options manager) when they come back.
    /// </summary>
    public class ResultColumnsTests
    {
        [Fact]
        public void Stored_columns_come_back_in_their_order_and_the_sources_defaults_are_added_after()
        {
            var source = HostFake<ISearchSource>.Of((m, a) => m == "get_DefaultFields" ? new List<string> { "Name", "Description", "Value" } : null);
            var columns = new ColumnManager();
            columns.EnsureColumns(source, new ComponentViewModel[0]);
            Assert.Equal(new[] { "Name", "Description", "Value" }, columns.Columns.Select(c => c.FieldName));

            columns.Columns[2].SortOrder = ColumnSortOrder.Descending;
            columns.Columns[1].IsVisible = false;
            // Only the last two columns are stored, reversed, so the settings hold Value then
            // Description and leave Name out.
            var stored = JsonConvert.SerializeObject(new SearchResultSettings
            {
                Columns = columns.GetSettings().Columns.AsEnumerable().Reverse().Take(2).ToList()
            });

            var again = new ColumnManager();
            again.ApplySettings(JsonConvert.DeserializeObject<SearchResultSettings>(stored));
            again.EnsureColumns(source, new ComponentViewModel[0]);

            // Stored columns come first in their stored order, and Name, which the settings lack,
            // is added after them.
            Assert.Equal(new[] { "Value", "Description", "Name" }, again.Columns.Select(c => c.FieldName));
            // Description keeps its hidden state, and Name comes back visible like a default
            // column.
            Assert.Equal(new[] { true, false, true }, again.Columns.Select(c => c.IsVisible));
            // Value keeps its descending sort through the JSON round trip.
            Assert.Equal(ColumnSortOrder.Descending, again.Columns[0].SortOrder);
        }
    }
}
