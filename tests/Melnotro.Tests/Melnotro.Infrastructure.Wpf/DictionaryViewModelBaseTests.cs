/*
 * Checks that SynchronizeWith makes a DictionaryViewModelBase row's indexer cells match a
 * dictionary. Keys that are new or dropped raise PropertyChanged as "Item[key]", and unchanged
 * cells stay silent.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class DictionaryViewModelBaseTests
    {
        private class Row : DictionaryViewModelBase<object>
        {
            public Row() : base(null, null, null)
            {
            }
        }

        [Fact]
        public void A_row_synchronized_with_entity_values_reports_each_changed_cell_by_its_indexer_name()
        {
            var row = new Row { ["Name"] = "Core", ["Thickness"] = 1.0 };
            var changed = new List<string>();
            row.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            row.SynchronizeWith(new Dictionary<string, object> { ["Name"] = "Core", ["Material"] = "FR-4" });

            // Event order is not asserted, so the names are sorted first. Name keeps "Core" and
            // raises nothing.
            Assert.Equal(new[] { "Item[Material]", "Item[Thickness]" }, changed.OrderBy(n => n));
            // Thickness is absent from the source dictionary and reads back as null.
            Assert.Null(row["Thickness"]);
            Assert.Equal("FR-4", row["Material"]);
        }
    }
}
