/*
 * Checks how column names are composed for variants and for numbered suppliers and manufacturers,
 * and that part and lifecycle keys compare by value.
 */
using System.Linq;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Xunit;

namespace Melnotro.Tests.BOM
{
    /// <summary>
    /// The names under which the BOM keeps variant, supplier and manufacturer columns, and the keys
    /// it matches parts by.
    /// </summary>
    public class ParameterNameTests
    {
        [Fact]
        public void VariantColumnsAreJoinedWithAt_TheBaseVariantKeepsThePlainName()
        {
            // The variant is appended after '@'; an empty variant gives the base name alone.
            Assert.Equal("Quantity@A", ParameterName.QuantityForVariant("A"));
            Assert.Equal("Price", ParameterName.PriceForVariant(""));
            Assert.Equal(new[] { "Comment@A", "Comment@B" }, ParameterName.ForVariants("Comment", new[] { "A", "B" }));
        }

        [Fact]
        public void NumberSuffixesAreReadAfterTheBaseName_AnyCase_OnlyUnsigned()
        {
            // The base name matches ignoring case; a missing or negative suffix gives null rather
            // than a number.
            Assert.Equal(3u, ParameterName.TryExtractNumberSuffix("Supplier Stock", "supplier stock 3"));
            Assert.Null(ParameterName.TryExtractNumberSuffix("Supplier Stock", "Supplier Stock"));
            Assert.Null(ParameterName.TryExtractNumberSuffix("Supplier Stock", "Supplier Stock -1"));
        }

        [Fact]
        public void ManufacturerColumnsOfASolutionSkipItsSuppliers_IndexMinusOneIsDigiKey()
        {
            // With index 2, three suppliers give "Manufacturer 7" and none gives "Manufacturer 3",
            // so the supplier count shifts the number.
            Assert.Equal("Manufacturer 7", ParameterName.Manufacturer.Name(2, 3));
            Assert.Equal("Manufacturer 3", ParameterName.Manufacturer.Name(2, 0));
            // Index -1 gives a separately named part-number column rather than a numbered one.
            Assert.Equal("DigiKey Manufacturer Part Number", ParameterName.Manufacturer.PartNumber(-1));
        }

        [Fact]
        public void PartsAndLifecyclesMatchByValue_MpnIgnoringCase()
        {
            // Manufacturer and MPN both compare ignoring case, and the hash codes agree as
            // dictionary and Distinct lookups need.
            Assert.Equal(new MpnItem("TI", "lm358"), new MpnItem("ti", "LM358"));
            Assert.Equal(new MpnItem("TI", "lm358").GetHashCode(), new MpnItem("ti", "LM358").GetHashCode());
            var ids = new LifecycleIds(new[] { new LifecycleId("p", "1"), new LifecycleId("p", "1"), new LifecycleId("p", "2") });
            // The two identical ids collapse, leaving two; null input gives an empty set.
            Assert.Equal(2, ids.Distinct().Count());
            Assert.Empty(new LifecycleIds(null));
        }
    }
}
