/*
 * Checks the list adapter made by the schematic data-model helper: Put overwrites an index in
 * place, and Remove reports where the item was, or -1 for an item that is not in the list.
 */
using Melnotro.Sch.Base.InternalImplementations;
using Xunit;

namespace Melnotro.Tests.SchBase
{
    /// <summary>
    /// The interface lists the data-model helper hands out when no user interface runs.
    /// </summary>
    public class InterfaceListAdapterTests
    {
        [Fact]
        public void Put_replaces_the_item_at_its_index()
        {
            var list = new InternalSchDataModelHelper().CreateInterfaceListAdapter();
            list.Add("R1");
            list.Add("R2");

            // Put keeps the count at 2: it replaces R1 rather than inserting before it.
            list.Put(0, "C1");

            Assert.Equal(2, list.GetCount());
            Assert.Equal("C1", list.Get(0));
            Assert.Equal("R2", list.Get(1));
        }

        [Fact]
        public void Remove_answers_the_index_the_item_had()
        {
            var list = new InternalSchDataModelHelper().CreateInterfaceListAdapter();
            list.Add("R1");
            list.Add("R2");

            Assert.Equal(0, list.Remove("R1"));
            // C1 is absent, so -1; the earlier removal has moved R2 from index 1 down to 0.
            Assert.Equal(-1, list.Remove("C1"));
            Assert.Equal("R2", list.Get(0));
        }
    }
}
