/*
 * Checks two small model and infrastructure types: MessageFilter's text form, which joins its
 * fields and fails on a null domain list, and Command, which runs its action, lets its exceptions
 * through and asks its optional predicate in CanExecute.
 */
using System;
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Xunit;

namespace Melnotro.Tests.Melmedex.Collaboration.Common
{
    public class CollaborationCommonTests
    {
        [Fact]
        public void MessageFilterTextJoinsItsFieldsAndNeedsItsDomains()
        {
            // The date's text form depends on culture, so the expected string appends the same
            // DateTime through the same string conversion rather than a fixed literal.
            var from = new DateTime(2026, 1, 2);
            var filter = new MessageFilter { ProjectGuid = "a", CurrentDomainGuid = "b", FilterByDomain = new[] { "x", "y" }, Count = 20, FromDateTime = from };
            // The fields are concatenated with no separators, and the domain list alone is joined
            // with commas, as in "x,y".
            Assert.Equal("abx,y020" + from, filter.ToString());
            filter.FilterByDomain = null;
            // ToString does not guard against a null domain list; it throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => filter.ToString());
        }

        [Fact]
        public void CommandRunsItsActionLetsItsFaultsThroughAndAsksItsPredicate()
        {
            object seen = null;
            // This constructor takes an action that receives the Execute parameter; with no
            // predicate, CanExecute is true even for null.
            var command = new Command(p => seen = p);
            command.Execute(7);
            Assert.Equal(7, seen);
            Assert.True(command.CanExecute(null));

            // A parameterless action paired with a predicate: Execute lets the action's exception
            // out unchanged, and CanExecute returns whatever the predicate says for the parameter.
            var failing = new Command(() => throw new InvalidOperationException(), p => p is int);
            Assert.Throws<InvalidOperationException>(() => failing.Execute(null));
            Assert.False(failing.CanExecute("x"));
            Assert.True(failing.CanExecute(1));
        }
    }
}
