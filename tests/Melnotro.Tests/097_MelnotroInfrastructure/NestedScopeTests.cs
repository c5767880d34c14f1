/*
 * Checks NestedScopeManager. A scope opened while another is open shares the outermost scope's
 * state. The initialize callback runs once, when the outermost scope opens. The end callback runs
 * once, when it closes, and sees all work gathered by inner scopes. Scopes must be closed
 * innermost first.
 */
using System.Collections.Generic;
using Melnotro.Infrastructure.Transactions;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class NestedScopeTests
    {
        private class BatchScope : NestedScope
        {
            public List<string> Work { get; } = new List<string>();
            /// <summary>
            /// Hides the base OuterScope with a typed view, so both the outer and the inner scope
            /// reach the outermost BatchScope's Work list.
            /// </summary>
            public new BatchScope OuterScope => (BatchScope)base.OuterScope;
        }

        [Fact]
        public void Work_of_nested_scopes_is_gathered_by_the_outermost_and_handled_once_when_it_closes()
        {
            var log = new List<string>();
            var manager = new NestedScopeManager<BatchScope>(
                onEndScope: s => log.Add("end:" + string.Join(",", s.Work)),
                onInitializeScope: s => log.Add("begin"));

            using (var outer = manager.NewScope())
            {
                outer.OuterScope.Work.Add("a");
                using (var inner = manager.NewScope())
                {
                    inner.OuterScope.Work.Add("b");
                }
                // Closing the inner scope ran no end callback, so only begin has been logged.
                Assert.Equal(new[] { "begin" }, log);
            }

            Assert.Equal(new[] { "begin", "end:a,b" }, log);
        }

        [Fact]
        public void Closing_an_outer_scope_before_its_inner_one_is_refused()
        {
            var manager = new NestedScopeManager<BatchScope>();
            var outer = manager.NewScope();
            manager.NewScope();

            // The inner scope is still open, so disposing the outer one throws
            // InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => outer.Dispose());
        }
    }
}
