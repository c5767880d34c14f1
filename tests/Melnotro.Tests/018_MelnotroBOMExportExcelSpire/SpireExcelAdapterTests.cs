/*
 * Exercises the Spire.XLS spreadsheet adapter by writing a workbook through it, saving it to a
 * temporary file and reading that file back with ClosedXML. Each check therefore sees what was
 * stored, not what the adapter reports about itself. Row and column indexes passed to the adapter
 * are zero-based, and addresses come back in A1 form. Page options come from a host object that
 * answers only the paper-index, scale-mode and scale getters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Melnotro.BOM.Export;
using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;
using Melnotro.BOM.Export.Excel.Spire;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.BOMExportExcelSpire
{
    /// <summary>The spreadsheet adapter on Spire.XLS: its zero-based cells, sheet names and page settings.</summary>
    public class SpireExcelAdapterTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own GUID-named file, so tests running in parallel never share a
        /// workbook; Dispose deletes the file after each test.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "spire-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose() => File.Delete(file);

        /// <summary>
        /// The paper index is reported as unknown, so the scale mode and scale are the only page
        /// settings each test varies.
        /// </summary>
        private static IBomPageOptions Page(PrintScaleMode mode, double scale) => HostObject.Of<IBomPageOptions>(new Dictionary<string, Func<object[], object>>
        {
            ["get_PaperIndexUnknown"] = a => true,
            ["get_PrintScaleMode"] = a => mode,
            ["get_PrintScale"] = a => scale,
        });

        [Fact]
        public void CellsAreZeroBased_SheetNamesLoseWhatASheetNameCannotHold()
        {
            using (var excel = new SpireExcelAdapter())
            {
                excel.CreateWorkbook(ExcelFileFormat.Xlsx);
                excel.ActivateWorksheet(excel.AddWorksheet());
                // A sheet name cannot hold the quote, colon, brackets, slash or question mark; the
                // read-back expects each of them to become a space, giving " Parts   A B  ".
                excel.WorksheetName = "'Parts: [A/B]?";
                // The block's top-left cell lands at row 0, column 1, which is B1. The leading
                // apostrophe of "'0805" is not part of the stored text, and the 3 below it in B2
                // is stored as a number.
                excel.WriteRange(0, 1, new object[,] { { "'0805", null }, { 3, "x" } });
                // Row 2, column 0 is A3. The cell shows "R1" and links to the given address.
                excel.SetCellLink(2, 0, "https://example.com/r1", "R1", "datasheet");
                Assert.Equal("B1", excel.GetCellAddress(0, 1));
                // Rows 0 and 1 come from the written block and row 2 from the link, so the used
                // rows are 0, 1 and 2.
                Assert.Equal(new[] { 0, 1, 2 }, excel.UsedRows.ToArray());
                excel.SaveWorkbook(file);
            }

            using (var workbook = new XLWorkbook(file))
            {
                var sheet = workbook.Worksheet(1);
                Assert.Equal(" Parts   A B  ", sheet.Name);
                Assert.Equal("0805", sheet.Cell("B1").GetText());
                Assert.Equal(3, sheet.Cell("B2").GetDouble());
                Assert.Equal("R1", sheet.Cell("A3").GetText());
                Assert.Equal("https://example.com/r1", sheet.Cell("A3").GetHyperlink().ExternalAddress.ToString());
            }
        }

        [Fact]
        public void ThePrintScaleIsKeptBetween10And400_OnePageFitMakesOnePage()
        {
            using (var excel = new SpireExcelAdapter())
            {
                excel.CreateWorkbook(ExcelFileFormat.Xlsx);
                excel.AddWorksheet();
                excel.ActivateWorksheet(0);
                // A block of 300 empty rows, with a value written in the last one, makes the sheet
                // 300 rows tall, which is enough to span several pages.
                excel.WriteRange(0, 0, new object[300, 1]);
                excel.SetCellValue(299, 0, "last");

                // The scale acts as a factor here: 5 asks for 500 percent, which is above the 400
                // limit, so 400 is saved and the enlarged sheet prints on more than one page.
                excel.ApplyPageSettings(Page(PrintScaleMode.NormalPercent, 5));
                Assert.True(excel.GetPageCount(true) > 1);
                excel.SaveWorkbook(file);
                using (var workbook = new XLWorkbook(file))
                    Assert.Equal(400, workbook.Worksheet(1).PageSetup.Scale);

                // A factor of 0.05 asks for 5 percent, which is below the 10 percent floor, so 10
                // is saved.
                excel.ApplyPageSettings(Page(PrintScaleMode.NormalPercent, 0.05));
                excel.SaveWorkbook(file);
                using (var workbook = new XLWorkbook(file))
                    Assert.Equal(10, workbook.Worksheet(1).PageSetup.Scale);

                // Fitting to one page ignores the factor of 1, and all 300 rows count as a single
                // page.
                excel.ApplyPageSettings(Page(PrintScaleMode.FitOnePageNormal, 1));
                Assert.Equal(1, excel.GetPageCount(true));
            }
        }
    }
}
