/*
 * Plugs the Spire-based adapter into the shared exporter base: GetExcel hands out a new
 * SpireExcelAdapter on each call, and templates are reported as supported.
 */
using Melnotro.BOM.Export.Excel;
using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

namespace Melnotro.BOM.Export.Excel.Spire
{
    public class ExcelSpireExporterImpl : ExcelExporterImplBase
    {
        protected override IExcel GetExcel()
        {
            return new SpireExcelAdapter();
        }

        public override bool SupportsTemplate => true;
    }
}
