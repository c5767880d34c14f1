/*
 * Builds a PDF by filling a Spire Excel workbook through the shared Excel export, then converting
 * all its sheets to the configured output file.
 */
using System.Threading.Tasks;
using Melnotro.BOM.Export.Contracts;
using Melnotro.BOM.Export.Excel;
using Melnotro.BOM.Export.Excel.Spire;

namespace Melnotro.BOM.Export.PDF;

public class PdfExporterImpl : BomExporterImpl
{
    public override string[] Export()
    {
        using var spireExcel = new SpireExcelAdapter();
        
        // Set before the Excel export below, which receives this same configuration.
        Configuration.FullMarkupForNotTemplatedOutput = true;
        
        ExcelExporterImplBase.Export(spireExcel, Configuration, Manager, Progress);

        spireExcel.ExportToPdf(Configuration.OutputFile, firstSheetOnly: false);
        
        return new string[] { Configuration.OutputFile };
    }

    public override Task<string[]> ExportAsync()
    {
        // Runs synchronously on the calling thread, so the returned task is already completed.
        var outputs = Export();
        return Task.FromResult(outputs);
    }


    public override bool SupportsTemplate => true;
}
