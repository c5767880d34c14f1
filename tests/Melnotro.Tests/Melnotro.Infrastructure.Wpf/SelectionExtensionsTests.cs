/*
 * Checks that UpdateListAndRestoreSelection runs the update and returns the old selection only
 * when the list still holds it afterwards, and null otherwise.
 */
using System.Collections.Generic;
using Melnotro.Infrastructure.Wpf.Extensions;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class SelectionExtensionsTests
    {
        [Fact]
        public void The_selection_survives_a_list_update_only_while_the_list_holds_it()
        {
            var stacks = new List<string> { "top", "core", "bottom" };

            var kept = stacks.UpdateListAndRestoreSelection("core", () => stacks.Remove("top"));
            // Here the update removes "core" itself, so null comes back.
            var lost = stacks.UpdateListAndRestoreSelection("core", () => stacks.Remove("core"));

            Assert.Equal("core", kept);
            Assert.Null(lost);
        }
    }
}
