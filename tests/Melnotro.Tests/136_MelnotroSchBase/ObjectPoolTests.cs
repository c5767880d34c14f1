/*
 * Checks the shared schematic object pools: lists handed out within a return scope, sets of
 * processed objects, and pooled strings. An object goes back to its static pool when its scope is
 * disposed. The next request of the same kind then gets the same instance, emptied.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Xunit;

namespace Melnotro.Tests.SchBase
{
    /// <summary>
    /// The pools of temporary collections and strings that schematic queries share.
    /// </summary>
    public class ObjectPoolTests
    {
        [Fact]
        public void Scope_returns_its_lists_cleared_for_reuse()
        {
            System.Collections.Generic.List<int> list;
            using (var scope = new PooledObjectsReturnScope())
            {
                // WithinScope ties the list to the scope, so disposing the scope returns the list;
                // in passes the scope by reference.
                list = SchematicObjectPool.GetList<int>().WithinScope(in scope);
                list.Add(7);
                Assert.Single(list);
            }

            Assert.Empty(list);
            // The list handed out next is the returned one, which proves reuse rather than a new
            // allocation.
            Assert.Same(list, SchematicObjectPool.GetList<int>());
        }

        [Fact]
        public void ProcessedObjects_report_each_object_once_until_returned()
        {
            var processed = SchematicObjectPool.GetProcessedObjects<string>();
            using (ProcessedObjectsReturnScope.For(processed))
            {
                // The first call for a key reports it as new and the second as a repeat; returning
                // the set at the end of the using clears it, so U1 counts as new again afterwards.
                Assert.True(processed.ProcessObject("U1"));
                Assert.False(processed.ProcessObject("U1"));
            }

            Assert.True(processed.ProcessObject("U1"));
        }

        [Fact]
        public void Pooled_strings_concatenate_and_share_one_instance()
        {
            string first = "R".ConcatWithFromPool(12);
            Assert.Equal("R12", first);
            // "R"+12 and "R1"+"2" both give R12, and the pool hands back one instance for equal
            // text.
            Assert.Same(first, "R1".ConcatWithFromPool("2"));
            // Takes the substring from index 0 and trims it at both ends.
            Assert.Equal("Net", " Net ".TrimmedSubstringFromPool(0));
        }
    }
}
