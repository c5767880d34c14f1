using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>Batches of ObservableCollectionEx: events held back, then one Reset.</summary>
    public class ObservableCollectionExTests
    {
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
                using (items.DeclareSuppressChangeEventsBlock())
                    items.Add(2);
                Assert.Empty(actions);
            }

            Assert.Equal(new[] { "Reset" }, actions);
            items.Add(3);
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

            Assert.Equal(1, items.FindIndex(x => x == 7));
            Assert.Equal(-1, items.FindIndex(x => x == 9));
            Assert.False(items.Exists(x => x > 7));
        }
    }
}
