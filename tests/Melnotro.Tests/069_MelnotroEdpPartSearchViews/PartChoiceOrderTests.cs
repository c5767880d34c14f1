using System.Linq;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Xunit;

namespace Melnotro.Tests.PartSearchViews
{
    /// <summary>
    /// Part 069's order of a component's part choices: rank first, then the lifecycle (a part in
    /// production above a new one, an obsolete one, an unknown status), the lower price, the
    /// larger stock; choices kept in a list keep their list order.
    /// </summary>
    public class PartChoiceOrderTests
    {
        [Fact]
        public void Part_choices_are_ordered_by_rank_lifecycle_price_and_stock()
        {
            var choices = new (string Name, PartChoicePriority Priority)[]
            {
                ("obsolete", new PartChoicePriority(1, ManufacturerLifecycleStatusId.Obsolete, 1.0, 100, "A")),
                ("unknown", new PartChoicePriority(1, ManufacturerLifecycleStatusId.Unknown, 0.5, 100, "A")),
                ("production, dear", new PartChoicePriority(1, ManufacturerLifecycleStatusId.Production, 2.0, 100, "A")),
                ("production, cheap", new PartChoicePriority(1, ManufacturerLifecycleStatusId.Production, 1.0, 10, "A")),
                ("production, cheap, more stock", new PartChoicePriority(1, ManufacturerLifecycleStatusId.Production, 1.0, 500, "A")),
                ("new", new PartChoicePriority(1, ManufacturerLifecycleStatusId.New, 0.1, 100, "A")),
                ("ranked higher", new PartChoicePriority(2, ManufacturerLifecycleStatusId.Obsolete, 9.0, 0, "A")),
            };

            var best = choices.OrderByDescending(c => c.Priority).Select(c => c.Name);

            Assert.Equal(new[] { "ranked higher", "production, cheap, more stock", "production, cheap", "production, dear", "new", "obsolete", "unknown" }, best);

            // In a list the earlier place wins, whatever the other keys.
            Assert.True(new PartChoicePriority(2).CompareTo(new PartChoicePriority(5)) > 0);
        }
    }
}
