/*
 * Checks two view-model behaviours: ColumnVisibilityViewModel's own ordering, and
 * MenuItemViewModel building its sub-items from a factory only when they are first read.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    public class ColumnAndMenuTests
    {
        [Fact]
        public void Columns_SortByVisibleIndex_WithUnplacedColumnsLast()
        {
            // "none" has no VisibleIndex and is listed first. Sorting with the model's own
            // comparer must still put it last.
            var columns = new[]
            {
                new ColumnVisibilityViewModel { FieldName = "none" },
                new ColumnVisibilityViewModel { FieldName = "second", VisibleIndex = 2 },
                new ColumnVisibilityViewModel { FieldName = "first", VisibleIndex = 0 },
            };

            Assert.Equal(new[] { "first", "second", "none" }, columns.OrderBy(c => c).Select(c => c.FieldName));
        }

        [Fact]
        public void MenuItem_BuildsLazySubItemsOnceOnFirstRead()
        {
            var builds = 0;
            // The factory counts its calls, and SubItems is read twice below.
            var item = new MenuItemViewModel(() =>
            {
                builds++;
                return new List<MenuItemViewModelBase> { new MenuItemViewModel { Header = "child" }, new MenuSeparatorViewModel() };
            });

            // Constructing the item alone does not call the factory.
            Assert.Equal(0, builds);
            Assert.Equal(2, item.SubItems.Count);
            Assert.Equal(2, item.SubItems.Count);
            Assert.Equal(1, builds);
        }
    }
}
