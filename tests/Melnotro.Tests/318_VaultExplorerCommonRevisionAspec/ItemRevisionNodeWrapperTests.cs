/*
 * Feeds BOM lines that have no vault revision into one ItemRevisionNodeWrapper through repeated
 * LoadData calls, then checks the name, designator list and quantity the node derives from them.
 */
using SystemBom.Parser;
using VaultExplorer.Common.RevisionAspects;
using Xunit;

namespace Melnotro.Tests.VaultExplorerRevisionAspects
{
    /// <summary>
    /// A BOM line with no vault revision, as the revision aspects list it: its unmanaged name,
    /// its quantity and the designators of the lines read into it.
    /// </summary>
    public class ItemRevisionNodeWrapperTests
    {
        /// <summary>
        /// Plain IBomItem whose properties each test sets directly, so LoadData sees only the given
        /// values.
        /// </summary>
        private sealed class BomLine : IBomItem
        {
            public string DesignItemId { get; set; }
            public string Comment { get; set; }
            public string Description { get; set; }
            public string Quantity { get; set; }
            public string Designator { get; set; }
        }

        [Fact]
        public void An_unmanaged_lines_designators_are_gathered_and_its_quantity_read()
        {
            // Built with null, the node has no vault revision, so the assertions expect it to
            // report as unmanaged.
            var node = new ItemRevisionNodeWrapper(null);

            node.LoadData(new BomLine { DesignItemId = "RES-10K", Quantity = "2", Designator = "R1," });
            // Both designators carry stray spaces and commas; the expected text shows them trimmed
            // and the later line listed first.
            node.LoadData(new BomLine { DesignItemId = "RES-10K", Quantity = "x", Designator = " R2, " });

            Assert.False(node.IsManagedNode);
            Assert.Equal("Unmanaged - RES-10K", node.ItemRevision);
            Assert.Equal("R2, R1", node.Designator);
            // After a quantity of "2" and then the unparsable "x", the node's quantity is expected
            // to be 1.
            Assert.Equal(1, node.Quantity);
        }

        [Fact]
        public void A_lines_quantity_is_the_number_the_BOM_states()
        {
            var node = new ItemRevisionNodeWrapper(null);

            node.LoadData(new BomLine { DesignItemId = "CAP-1U", Quantity = "3", Designator = "C1, C2, C3" });

            Assert.Equal(3, node.Quantity);
        }
    }
}
