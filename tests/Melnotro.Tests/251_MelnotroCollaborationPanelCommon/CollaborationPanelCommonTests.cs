/*
 * Checks two collaboration panel helpers. The first is MessageFilter, whose ToString builds a key
 * from its fields. The second is Command, which runs its action, lets the action's exceptions pass
 * through and answers CanExecute from an optional predicate.
 */
using System;
using Melnotro.CollaborationPanel.Common.Infrastructure;
using Melnotro.CollaborationPanel.Common.Model;
using Xunit;

namespace Melnotro.Tests.CollaborationPanel.Common
{
    public class CollaborationPanelCommonTests
    {
        [Fact]
        public void MessageFilterTextJoinsItsFieldsAsTheCacheKey()
        {
            var filter = new MessageFilter { ProjectGuid = "a", CurrentDomainGuid = "b", FilterByDomain = new[] { "x", "y" }, Count = 20 };
            // The key joins "a", "b", the domains joined by commas as "x,y", Offset 0 and Count
            // 20, which gives "abx,y020".
            Assert.Equal("abx,y020", filter.ToString());
            filter.Offset = 20;
            // The key changes when Offset changes, so different pages of the same filter get
            // different keys.
            Assert.NotEqual("abx,y020", filter.ToString());
        }

        [Fact]
        public void CommandRunsItsActionPassesOnItsFaultsAndAsksItsPredicate()
        {
            object seen = null;
            // Execute passes its parameter straight to the action.
            var command = new Command(p => seen = p);
            command.Execute(7);
            Assert.Equal(7, seen);
            // Without a predicate, CanExecute is true for any parameter, including null.
            Assert.True(command.CanExecute(null));

            var failing = new Command(() => throw new InvalidOperationException(), p => p is int);
            // The action's exception reaches the caller instead of being caught inside Execute.
            Assert.Throws<InvalidOperationException>(() => failing.Execute(null));
            Assert.False(failing.CanExecute("x"));
            Assert.True(failing.CanExecute(1));
        }
    }
}
