/*
 * Checks SynchronizeWith, which makes a target collection match a source. Items matched by the
 * predicate are kept and updated in place, unmatched sources are created by the factory, and
 * unmatched targets are removed and handed to onRemove, with order following the source. It
 * returns whether anything changed. For a keyed HashedList a failed comparison replaces the item,
 * and a dictionary ends up holding exactly the source pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class SynchronizationExtensionsTests
    {
        private class Row
        {
            public Row(int id) => Id = id;
            public int Id { get; }
            public string Text;
        }

        [Fact]
        public void Matching_items_are_kept_and_updated_the_rest_made_or_removed_in_source_order()
        {
            var keep2 = new Row(2);
            var drop = new Row(9);
            var rows = new ObservableCollection<Row> { drop, keep2 };
            var removed = new List<Row>();

            // Source order is 3 then 2: row 3 is created, row 2 is matched and updated to b, and
            // row 9 has no source, so it is removed and passed to onRemove.
            var changed = rows.SynchronizeWith(new[] { (3, "c"), (2, "b") }, (src, dst) => src.Item1 == dst.Id,
                src => new Row(src.Item1), update: (src, dst) => dst.Text = src.Item2, onRemove: removed.Add);

            Assert.True(changed);
            Assert.Equal(new[] { 3, 2 }, rows.Select(r => r.Id));
            Assert.Same(keep2, rows[1]);
            Assert.Equal("b", keep2.Text);
            Assert.Equal(new[] { drop }, removed);
            // The same source again finds every row matched and in order, so nothing changes and
            // it returns false.
            Assert.False(rows.SynchronizeWith(new[] { (3, "c"), (2, "b") }, (src, dst) => src.Item1 == dst.Id, src => new Row(src.Item1)));
        }

        [Fact]
        public void Keyed_items_failing_the_comparison_are_replaced_and_dictionaries_take_the_source_pairs()
        {
            var old1 = new Row(1);
            var rows = new HashedList<int, Row>(r => r.Id) { old1, new Row(2) };
            var emptied = false;

            // For key 1, old1.Text is null and not new, so the comparison fails and the factory's
            // row replaces old1. Key 2 has no source and is removed. emptied stays false here.
            rows.SynchronizeWith(new Dictionary<int, string> { [1] = "new" }, (src, dst) => src == dst.Text,
                src => new Row(1) { Text = src }, onEmpty: _ => emptied = true);

            Assert.Equal("new", rows.GetByKey(1).Text);
            Assert.NotSame(old1, rows.GetByKey(1));
            Assert.False(rows.ContainsKey(2));
            Assert.False(emptied);

            IDictionary<string, object> properties = new Dictionary<string, object> { ["a"] = 1, ["b"] = 2 };
            // a has no source and is removed, b is overwritten with 3, and c is added.
            properties.SynchronizeWith(new Dictionary<string, object> { ["b"] = 3, ["c"] = 4 });
            Assert.Equal(new Dictionary<string, object> { ["b"] = 3, ["c"] = 4 }, properties);
        }
    }
}
