using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

namespace Melnotro.BOM.Export.Excel.Automation
{
    /// <summary>
    /// Exporter that drives an installed Microsoft Excel through automation; each GetExcel call
    /// starts a new Excel instance, and template-based workbooks are supported.
    /// </summary>
    public class ExcelAutomationExporterImpl : ExcelExporterImplBase
    {
        protected override IExcel GetExcel()
        {
            return new ExcelAutomationAdapter(null);
        }

        public override bool SupportsTemplate => true;
    }
}
