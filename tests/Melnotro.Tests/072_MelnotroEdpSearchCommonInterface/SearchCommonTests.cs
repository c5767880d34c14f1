/*
 * Exercises the search library's shared helpers with fixed inputs: the natural and RKM string
 * comparers, awaiting a task on a chosen scheduler, CategoryValue equality and the part-request
 * workflow names. The tests keep no fields, so each one stands alone.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.Interfaces.Sorting;
using Melnotro.Edp.Search.Common.Interfaces.Tasks;
using Xunit;

namespace Melnotro.Tests.SearchCommon
{
    /// <summary>
    /// The natural and RKM orderings that search results sort by, category equality across
    /// servers, and the part-request workflow names.
    /// </summary>
    public class SearchCommonTests
    {
        [Fact]
        public void NaturalOrderComparesNumbersByValue()
        {
            // As plain text "R10" sorts before "R2". Natural order compares the digit runs as
            // numbers, so 1.5 < 2 < 10, and null goes ahead of every string.
            var sorted = new[] { "R10", "R2", null, "R1.5" }.OrderBy(s => s, NaturalStringComparer.Default).ToArray();
            Assert.Equal(new[] { null, "R1.5", "R2", "R10" }, sorted);
            // Exponents far apart compare without padding the number out to their difference.
            Assert.True(NaturalStringComparer.Default.Compare("1E2147483647", "1E-1") > 0);
        }

        [Fact]
        public void RkmOrderComparesResistorAndCapacitorCodesByValue()
        {
            // RKM codes read as values: 100R is 100, 4K7 is 4700, 10K is 10000 and 1M is 1000000.
            // That gives this order, where ordinal text order would put "R 4K7" last.
            var sorted = new[] { "R 10K", "R 4K7", "R 100R", "R 1M" }.OrderBy(s => s, RkmNaturalStringComparer.Default).ToArray();
            Assert.Equal(new[] { "R 100R", "R 4K7", "R 10K", "R 1M" }, sorted);

            // Capacitor codes (with their F) compare as farads; text that is no code stays text.
            Assert.True(RkmNaturalStringComparer.Default.Compare("C 4n7F", "C 10nF") < 0);
            Assert.True(RkmNaturalStringComparer.Default.Compare("abc", "abd") < 0);
            // A number after a code stays a number of its own.
            Assert.True(RkmNaturalStringComparer.Default.Compare("R 4K7 5%", "R 4K7 10%") < 0);
        }

        [Fact]
        public async Task AwaitingOnASchedulerRethrowsTheFault()
        {
            var failed = Task.FromException(new InvalidOperationException());
            // ThrowsAsync checks the exact type, so the test passes only if the
            // InvalidOperationException itself comes out of the await, not a wrapper around it.
            await Assert.ThrowsAsync<InvalidOperationException>(async () => await failed.ConfigureScheduler(TaskScheduler.Default));
        }

        [Fact]
        public void CategoriesOfOtherServersDiffer()
        {
            // Both categories share the same id and only the server differs. The typed Equals and
            // the object Equals must both tell them apart.
            var a = new CategoryValue("id", "server1", 1, "Resistors", Array.Empty<CategoryValue>(), 3);
            var b = new CategoryValue("id", "server2", 1, "Resistors", Array.Empty<CategoryValue>(), 3);
            Assert.False(a.Equals(b));
            Assert.False(a.Equals((object)b));
            // Equality rests on id and server alone: another number, name and count still compare
            // equal.
            Assert.Equal(a, new CategoryValue("id", "server1", 2, "Other", Array.Empty<CategoryValue>(), null));

            var uncategorized = CategoryValue.CreateUncategorizedForServer("server1");
            Assert.Equal(CategoryType.ServerCategory, uncategorized.Type);
            Assert.False(uncategorized.UseDefaultImage);
        }

        [Fact]
        public void PartRequestWorkflowNamesExistForSearchModesOnly()
        {
            Assert.Equal("MNEDesignDataSubmitRequest", Consts.PartRequestWorkflowRcsTreeName(PartRequestMode.PartSearch));
            Assert.Equal("MNEDesignDataSubmitRequestVaultExplorer", Consts.PartRequestWorkflowRcsTreeName(PartRequestMode.ComponentSearch));
            // Only the two search modes have a tree name. Any other mode, such as DxpCommands,
            // throws instead of returning a name.
            Assert.Throws<ArgumentOutOfRangeException>(() => Consts.PartRequestWorkflowRcsTreeName(PartRequestMode.DxpCommands));
        }
    }
}
