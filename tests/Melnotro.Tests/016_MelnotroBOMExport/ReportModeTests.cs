/*
 * Checks that each BOM report mode maps to its exporter's name, and that an undefined mode value
 * such as 200 is rejected with a BomException instead of getting a name.
 */
using Melnotro.BOM;
using Melnotro.BOM.Export;
using Xunit;

namespace Melnotro.Tests.BOMExport
{
    public class ReportModeTests
    {
        [Fact]
        public void EachReportModeNamesItsExporter_AModeWithoutOneIsRefused()
        {
            Assert.Equal(ExporterName.Txt, BomReportMode.TabText.ToExporterName());
            Assert.Equal(ExporterName.Excel, BomReportMode.Excel.ToExporterName());
            Assert.Throws<BomException>(() => ((BomReportMode)200).ToExporterName());
        }
    }
}
