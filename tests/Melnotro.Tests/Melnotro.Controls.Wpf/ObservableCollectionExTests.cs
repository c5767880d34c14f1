/*
 * Checks ObservableCollectionEx and ObservableItemsCollection. Suppress blocks nest, and leaving
 * the outermost block raises a single Reset, but only if something changed inside.
 * ReplaceAllSuppressChangeEvents swaps the whole content under one Reset. Sort reorders by key
 * using Move events only, keeping items with equal keys in their old order.
 * ObservableItemsCollection raises ItemChanged for property changes of the items it currently
 * holds.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>Batches of ObservableCollectionEx (events held back, then one Reset), its in-place sort, and the item changes ObservableItemsCollection passes on.</summary>
    public class ObservableCollectionExTests
    {
        /// <summary>
        /// Returns a live list that gains the action name of every CollectionChanged event raised
        /// after this call.
        /// </summary>
        private static List<string> Record(ObservableCollectionEx<int> items)
        {
            var actions = new List<string>();
            items.CollectionChanged += (s, e) => actions.Add(e.Action.ToString());
            return actions;
        }

        [Fact]
        public void SuppressBlock_RaisesOneResetAfterTheOutermostBlock()
        {
            var items = new ObservableCollectionEx<int>();
            var actions = Record(items);

            using (items.DeclareSuppressChangeEventsBlock())
            {
                items.Add(1);
                // Closing the inner block raises nothing, because the outer block is still open.
                using (items.DeclareSuppressChangeEventsBlock())
                    items.Add(2);
                Assert.Empty(actions);
            }

            // Two adds inside the blocks give exactly one Reset.
            Assert.Equal(new[] { "Reset" }, actions);
            items.Add(3);
            // After the block, an Add is reported as Add again.
            Assert.Equal("Add", actions[1]);
        }

        [Fact]
        public void SuppressBlock_WithoutChange_RaisesNothing()
        {
            var items = new ObservableCollectionEx<int>();
            var actions = Record(items);

            using (items.DeclareSuppressChangeEventsBlock())
            {
            }

            // Nothing changed inside the block, so no Reset is raised.
            Assert.Empty(actions);
        }

        [Fact]
        public void ReplaceAllSuppressChangeEvents_ReplacesContentWithOneReset()
        {
            var items = new ObservableCollectionEx<int>(new[] { 1, 2 });
            var actions = Record(items);

            items.ReplaceAllSuppressChangeEvents(new[] { 3, 4, 5 });

            Assert.Equal(new[] { 3, 4, 5 }, items);
            Assert.Equal(new[] { "Reset" }, actions);
        }

        [Fact]
        public void FindIndexAndExists_FollowTheFirstMatch()
        {
            var items = new ObservableCollectionEx<int>(new[] { 5, 7, 7 });

            // There are two 7s, at positions 1 and 2, and the first one wins. No match gives -1.
            Assert.Equal(1, items.FindIndex(x => x == 7));
            Assert.Equal(-1, items.FindIndex(x => x == 9));
            Assert.False(items.Exists(x => x > 7));
        }
    
        [Fact]
        public void Sort_OrdersByKeyKeepingTiesInPlace_ByMovesOnly()
        {
            var items = new ObservableCollectionEx<string>(new[] { "b2", "a1", "b1", "a2" });
            var actions = new List<string>();
            items.CollectionChanged += (s, e) => actions.Add(e.Action.ToString());

            // The key is the first character. The a-items keep their order a1, a2, and the b-items
            // keep theirs: b2, then b1.
            items.Sort(x => x[0], Comparer<char>.Default);

            Assert.Equal(new[] { "a1", "a2", "b2", "b1" }, items);
            // Only Move events are raised, with no Reset, Add or Remove, so the same items are
            // reordered in place.
            Assert.All(actions, a => Assert.Equal("Move", a));
        }
    
        /// <summary>
        /// Raises PropertyChanged through Set whenever Value actually changes.
        /// </summary>
        private class Cell : NotifyPropertyChangedBase
        {
            private int value;
            public int Value { get => value; set => Set(ref this.value, value); }
        }

        [Fact]
        public void ItemsCollection_PassesOnChangesOfItemsItHolds_Only()
        {
            var kept = new Cell();
            var removed = new Cell();
            var items = new ObservableItemsCollection<Cell>(kept, removed);
            var seen = new List<(Cell, string)>();
            items.ItemChanged += (s, e) => seen.Add((e.Item, e.PropertyName));

            // Once removed, the Cell's changes are no longer passed on, so setting removed.Value
            // adds nothing to seen.
            items.Remove(removed);
            removed.Value = 1;
            kept.Value = 2;

            // The reported property name is "Value".
            Assert.Equal(new[] { (kept, nameof(Cell.Value)) }, seen);
        }
    }
}
