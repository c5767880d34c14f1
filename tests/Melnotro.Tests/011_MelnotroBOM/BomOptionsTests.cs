/*
 * Checks the BOM options' text forms and part-number normalizing. It covers sort order as Name=Up
 * or Down entries joined by '|', group parameters set from Name=code entries, the proxy options'
 * separate switches, and part numbers stripped of spacers. Each test builds its own objects, so
 * none shares state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Options;
using Xunit;

namespace Melnotro.Tests.BOMEngine
{
    /// <summary>
    /// The BOM engine's options as the documents and the host store them as text, and the keys it
    /// matches parts by.
    /// </summary>
    public class BomOptionsTests
    {
        [Fact]
        public void SortOrderIsWrittenUpAndDown_AndReadBackFromItsText()
        {
            var sortOrder = new SortOrderOption();
            Assert.True(sortOrder.InDefaultState);
            // Ascending is written Up, and the default order is Description, then Designator.
            Assert.Equal("Description=Up|Designator=Up", sortOrder.AsString(true));

            // Quotes let a name hold the '|' that separates entries. They are dropped on reading,
            // and Down reads back as Descending.
            sortOrder.Set("Comment=Down|\"Part|Number\"=Up");
            Assert.False(sortOrder.InDefaultState);
            Assert.Equal(new[] { Tuple.Create("Comment", ListSortDirection.Descending), Tuple.Create("Part|Number", ListSortDirection.Ascending) },
                sortOrder.ToArray());
        }

        [Fact]
        public void GroupParametersAreCheckedOrIgnoredByTheirStoredCodes_NewListsStartFromTheDefaults()
        {
            var groupParameters = new GroupParametersOption();
            Assert.Equal(new[] { "Comment", "Description", "Value" }, groupParameters.CheckParameterNames);
            // Setting replaces the default list rather than merging with it: Footprint, with code
            // 0, is checked, while Comment, a default, leaves the list with code 1.
            groupParameters.Set("Footprint=0|Comment=1");
            Assert.Equal(new[] { "Footprint" }, groupParameters.CheckParameterNames);
        }

        [Fact]
        public void TheHostsSupplierDataSwitchLeavesSystemParametersAsTheyWere()
        {
            var options = new Melnotro.BOM.Proxy.ProxyBomCompareManagerOptions(new BomCompareManagerOptions(null));
            options.SetIncludeSystemParameters(true);

            options.SetIncludeSupplierData(false);

            Assert.True(options.GetIncludeSystemParameters());
            Assert.False(options.GetIncludeSupplierData());
        }

        [Fact]
        public void PartNumbersLoseTheirSpacers()
        {
            // Hyphen, slash and space are removed, so AB-12/3 X becomes AB123X; empty input stays
            // empty.
            Assert.Equal("AB123X", NormalizationUtils.NormalizePartNumber("AB-12/3 X"));
            Assert.Equal("", NormalizationUtils.NormalizePartNumber(""));
        }
    }
}
