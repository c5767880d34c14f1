/*
 * Checks the static helpers in the supply chain contracts. Supplier links are merged across equal
 * manufacturer parts, metadata dictionaries are turned into a single "Metadata:" option line and
 * read back, and sequences are split into fixed-size chunks. Each fact builds plain inputs and
 * asserts the exact output.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Xunit;

namespace Melnotro.Tests.SupplyChainContracts
{
    /// <summary>
    /// The supplier links of equal manufacturer parts merged, the metadata line that part choices
    /// carry, and batching of requests.
    /// </summary>
    public class SupplyChainContractsTests
    {
        /// <summary>
        /// The part number is derived from the supplier name, so two links built for the same
        /// supplier are equal in every field.
        /// </summary>
        private static SupplierPart Link(string supplier) => new SupplierPart { SupplierName = supplier, SupplierPartNumber = "S-" + supplier };

        [Fact]
        public void SupplierLinksOfEqualPartsAreMergedWithoutDuplicates()
        {
            var a = new ManufacturerPart { Manufacturer = "Acme", PartNumber = "R-10K", SupplierLinks = new List<SupplierPart> { Link("X"), Link("Y") } };
            var b = new ManufacturerPart { Manufacturer = "Acme", PartNumber = "R-10K", SupplierLinks = new List<SupplierPart> { Link("Y"), Link("Z") } };
            // Differs from a and b only in the case of the manufacturer. The count of 2 below
            // shows the manufacturer match is case-sensitive.
            var other = new ManufacturerPart { Manufacturer = "ACME", PartNumber = "R-10K" };

            var merged = SupplierLinksHelper.MergeSupplierLinks(new[] { a, b, other });

            Assert.Equal(2, merged.Count);
            // Y appears in both a and b but only once in the merge, so the result is X, Y and Z.
            Assert.Equal(new[] { "X", "Y", "Z" }, merged[0].SupplierLinks.Select(l => l.SupplierName).OrderBy(n => n));
            Assert.Empty(merged[1].SupplierLinks);
            // a still has its own two links, so the merge builds new lists and does not grow the
            // input's list.
            Assert.Equal(2, a.SupplierLinks.Count);
        }

        [Fact]
        public void MetadataLineRoundTripsWithoutSeparatorsInside()
        {
            var line = new Dictionary<string, string> { { "a=b", "x|y" }, { "c", "1" } }.ToMetadataLine(includePrefix: true);
            // '=' and '|' are stripped from keys and values, so "a=b" becomes "ab" and "x|y"
            // becomes "xy", and the line can be split on them again.
            Assert.Equal("Metadata:ab=xy|c=1", line);

            var options = new[] { "other", line, "Metadata:c=2" };
            // With two metadata lines, the first one wins, so c reads 1 and not 2.
            Assert.Equal("1", options.TryParseMetadata()["c"]);
            // Every metadata line is removed, not only the first.
            Assert.Equal(new[] { "other" }, options.DeleteMetadata());
            // No metadata line at all gives null, whereas an empty metadata line gives an empty
            // dictionary, as the next fact shows.
            Assert.Null(new[] { "other" }.TryParseMetadata());
        }

        [Fact]
        public void AnEmptyMetadataLineReadsBackEmpty()
        {
            var line = new Dictionary<string, string>().ToMetadataLine(includePrefix: true);
            Assert.Empty(new[] { line }.TryParseMetadata());
        }

        [Fact]
        public void SplitGivesChunksOfAtMostTheSize()
        {
            var chunks = Enumerable.Range(1, 5).Split(2).Select(c => c.ToArray()).ToArray();
            // Five items in chunks of two give [1,2], [3,4] and [5], so only the last chunk is
            // short.
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5 } }, chunks);
        }
    }
}
