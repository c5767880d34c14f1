/*
 * Checks the Excel export helper: only a string that starts like a formula gets a leading
 * apostrophe, a non-string value such as 5 passes through, and mils convert to whole points.
 */
using Melnotro.BOM.Export.Excel;
using Xunit;

namespace Melnotro.Tests.BOMExportExcel
{
    public class ExportHelperTests
    {
        [Fact]
        public void OnlyTextThatLooksLikeAFormulaIsEscaped_SizesGoToWholePoints()
        {
            Assert.Equal("'=SUM(A1:A3)", ExportHelper.GetEscapedExcelFormula("=SUM(A1:A3)"));
            Assert.Equal("10k", ExportHelper.GetEscapedExcelFormula("10k"));
            Assert.Equal(5, ExportHelper.GetEscapedExcelFormula(5));
            // 1000 mils is one inch, which is 72 points; 50 mils is 3.6 points, which comes back
            // as 4.
            Assert.Equal(72, ExportHelper.MilsToPoints(1000));
            Assert.Equal(4, ExportHelper.MilsToPoints(50));
        }
    }
}
