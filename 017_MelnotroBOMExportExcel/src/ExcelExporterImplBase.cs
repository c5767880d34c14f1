/*
 * Exports BOM data to an Excel workbook through the IExcel wrapper that a derived class supplies
 * from GetExcel. Export() creates that wrapper, runs the static Export dispatch, saves the
 * workbook to the configured output file and returns the saved path. The dispatch picks one of
 * three layouts: a four-sheet manufacturing document when the "OutputType" parameter is
 * "BomManufacturing", a filled template when a template path is set, and otherwise a single plain
 * table. Each layout first creates the workbook in the format chosen from the output file
 * extension, then writes into whichever worksheet is active, so the order of ActivateWorksheet
 * calls decides where each table lands.
 */
namespace Melnotro.BOM.Export.Excel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using Edp.Interfaces.HarnessInterfaces;
    using Data;
    using Contracts.Spreadsheets;
    using Properties;

    public abstract class ExcelExporterImplBase : BomExporterAsyncImpl
    {
        /// <summary>
        /// Export() wraps the returned object in a using block, so it is disposed right after the
        /// workbook is saved and the path is read.
        /// </summary>
        protected abstract IExcel GetExcel();
        public static void Export(IExcel excel, IBomExportConfiguration configuration, IBomManager dataSource, IProgressCallback progress)
        {
            // The manufacturing layout wins over a template: when OutputType is
            // "BomManufacturing", TemplateFilePath is ignored. A missing parameter defaults to ""
            // and falls through to the checks below.
            if (configuration.Parameters.Get("OutputType", "") == "BomManufacturing")
            {
                ExportManufacturingDocument(excel, dataSource, configuration);
                return;
            }

            // A null or empty template path selects the untemplated single-table export.
            if (!string.IsNullOrEmpty(configuration.TemplateFilePath))
                ExportTemplated(excel, dataSource, configuration, progress);
            else
                ExportPlainTable(excel, dataSource, configuration);
        }


        /// <summary>
        /// Make export to external application. Is specified Asynchronous call.
        /// </summary>
        public override Task<string[]> ExportAsync()
        {
            // Runs the whole synchronous export on the calling thread and returns an already
            // completed task, so no work is moved off the caller.
            return Task.FromResult(Export());
        }


        /// <summary>
        /// Make export to external application. Is synchronous call.
        /// </summary>
        public override string[] Export()
        {
            using (var excel = GetExcel())
            {
                // All sheets must be filled before the save below, because nothing is written to
                // the workbook after SaveWorkbook.
                Export(excel, Configuration, Manager, Progress);

                using (Progress.BeginEnd("Saving workbook...", 0))
                {
                    excel.SaveWorkbook(Configuration.OutputFile);
                }

                // Prefers the file name the wrapper reports after saving and falls back to the
                // configured output path when that is null.
                return new[] { excel.WorkbookFile ?? Configuration.OutputFile };
            }
        }

        /// <summary>
        /// Simple export of BOM table into the Excel file as is.
        /// </summary>
        /// <param name="excel">Interface to MS Excel.</param>
        /// <param name="dataSource">BOM data.</param>
        /// <param name="configuration">Configuration of this export.</param>
        static void ExportPlainTable(IExcel excel, IBomManager dataSource, IBomExportConfiguration configuration)
        {
            var targetFileFormat = GetTargetFileType(configuration);
            excel.CreateWorkbook(targetFileFormat);

            // A newly created workbook may have no sheets, so one is added to give
            // ActivateWorksheet(0) a target.
            if (excel.WorksheetCount < 1)
            {
                excel.AddWorksheet();
            }

            excel.ActivateWorksheet(0);
            ExportBomTable(excel, dataSource, configuration);
        }

        /// <summary>
        /// Templated export.
        /// </summary>
        /// <param name="excel">Interface to MS Excel.</param>
        /// <param name="dataSource">BOM data.</param>
        /// <param name="configuration">Configuration of the export.</param>
        /// <param name="progress">Progress callback.</param>
        /// <exception cref="BomExportException">If the template cannot be opened.</exception>
        static void ExportTemplated(IExcel excel, IBomManager dataSource, IBomExportConfiguration configuration, IProgressCallback progress)
        {
            var targetFileFormat = GetTargetFileType(configuration);
            try
            {
                // Any failure to open the template becomes a BomExportException. Its message says
                // whether the file exists, which separates a wrong path from a file that exists
                // but cannot be read.
                excel.CreateWorkbookTemplated(configuration.TemplateFilePath, targetFileFormat);
            }
            catch (Exception e)
            {
                string s2 = "";
                if (File.Exists(configuration.TemplateFilePath))
                {
                    s2 = "\n\n(The template file may be corrupted or in unsupported format)";
                }
                else
                {
                    s2 = "\n\n(File does not exist)";
                }

                var s = "Failed to open Excel Template\n\n" + configuration.TemplateFilePath + s2;
                throw new BomExportException(s, e);
            }

            // BomExportDataSet turns the manager and the export parameters into the field, column
            // and row source that the template filler reads.
            var exportDataSource = new BomExportDataSet(dataSource, configuration.Parameters);
            var exporter = new TemplatedWorkbookExporter(excel, exportDataSource, progress);
            exporter.FillInWorkbook();

            // Page options are applied only on request and only after filling, so the template's
            // own page setup stays unless the configuration overrides it.
            if (configuration.ApplyPageOptionsForTemplatedOutput)
            {
                excel.ApplyPageSettings(configuration.PageOptions);
            }
        }

        /// <summary>
        /// Builds the sheets in index order: 0 BOM table, 1 wires, 2 labels, 3 coverings.
        /// </summary>
        static void ExportManufacturingDocument(IExcel excel, IBomManager dataSource, IBomExportConfiguration configuration)
        {
            var targetFileFormat = GetTargetFileType(configuration);
            excel.CreateWorkbook(targetFileFormat);

            // Adds sheets until at least four exist. A workbook created with more than four keeps
            // the extra sheets.
            while (excel.WorksheetCount < 4)
            {
                excel.AddWorksheet();
            }

            excel.ActivateWorksheet(0);
            ExportBomTable(excel, dataSource, configuration, Resources.MfgDataSheetNameBom);
            excel.ActivateWorksheet(1);

            // The flag returned by the wiring list also controls the labels and coverings sheets.
            // When wire data is present, the wire component column is dropped from all three
            // tables. When it is empty, no column is excluded.
            var wires = dataSource.Repository.GetWiringList(out var isWiresDataEmpty);
            ExportManufacturingData(excel, Resources.MfgDataSheetNameWiresList, wires, configuration,
                !isWiresDataEmpty ? [HarnessManufacturingDataWireParameters.Component] : []);
            excel.ActivateWorksheet(2);

            var labels = dataSource.Repository.GetLabelList();
            ExportManufacturingData(excel, Resources.MfgDataSheetNameLabelsList, labels, configuration,
                !isWiresDataEmpty ? [HarnessManufacturingDataLabelParameters.WireComponent] : []);
            excel.ActivateWorksheet(3);

            var coverings = dataSource.Repository.GetCoveringList();
            ExportManufacturingData(excel, Resources.MfgDataSheetNameCoveringsList, coverings, configuration,
                !isWiresDataEmpty ? [HarnessManufacturingDataCoveringParameters.WireComponent] : []);
            // Re-activates the wires sheet as the last step, so it is the active sheet when the
            // workbook is saved.
            excel.ActivateWorksheet(1);

        }

        /// <summary>
        /// Writes the plain BOM table starting at cell (0,0) of the active sheet, then names the
        /// sheet. With no sheetName, the output file name without its extension is used, e.g.
        /// "Harness.xlsx" becomes "Harness".
        /// </summary>
        static void ExportBomTable(IExcel excel, IBomManager dataSource, IBomExportConfiguration configuration, string? sheetName = null)
        {
            var exporter = new PlainTableExporter(excel, dataSource);
            exporter.WriteTable(new CellPosition(0, 0));

            if (string.IsNullOrEmpty(sheetName))
            {
                var sheetNameGen = Path.GetFileNameWithoutExtension(configuration.OutputFile);

                // GetFileNameWithoutExtension yields null only for a null path, and in that case
                // the sheet keeps its existing name.
                if (sheetNameGen != null)
                {
                    excel.WorksheetName = sheetNameGen;
                }
            }
            else
            {
                excel.WorksheetName = sheetName;
            }

            excel.SetColumnsTitleForNoTemplatedWorkbook();

            // Full markup and page settings are applied together, and only when
            // FullMarkupForNotTemplatedOutput is set.
            if (configuration.FullMarkupForNotTemplatedOutput)
            {
                excel.SetMarkupForNoTemplatedWorkbook();
                excel.ApplyPageSettings(configuration.PageOptions);
            }
        }

        /// <summary>
        /// Works like ExportBomTable but for one manufacturing list. Its columns are the members of
        /// enum T minus columnsToExclude, and the sheet name is always given explicitly.
        /// </summary>
        static void ExportManufacturingData<T>(IExcel excel, string worksheetName,
            List<Dictionary<T, string>> manufacturingData, IBomExportConfiguration configuration,
            HashSet<T> columnsToExclude)
            where T : struct, Enum
        {
            var exporter = new ManufacturingTableFormatter(excel);
            exporter.WriteTable(new CellPosition(0, 0), manufacturingData, columnsToExclude);

            excel.WorksheetName = worksheetName;

            excel.SetColumnsTitleForNoTemplatedWorkbook();

            if (configuration.FullMarkupForNotTemplatedOutput)
            {
                excel.SetMarkupForNoTemplatedWorkbook();
                excel.ApplyPageSettings(configuration.PageOptions);
            }
        }

        /// <summary>
        /// Based on extension, returns respective Excel file type enumeration to be applied when creating new workbook
        /// when export is finished.
        /// </summary>
        /// <param name="configuration">IBomExportConfiguration.</param>
        /// <returns>Enumeration value pointing to a type of the Excel file.</returns>
        static ExcelFileFormat GetTargetFileType(IBomExportConfiguration configuration)
        {
            // The comparison ignores case through ToLower, e.g. "Report.XLSM" becomes ".xlsm" and
            // selects Xlsm. An unknown, empty or null extension selects Xlsx.
            var extension = Path.GetExtension(configuration.OutputFile)?.ToLower();

            return extension switch
            {
                ".xls" => ExcelFileFormat.Xls,
                ".xlsx" => ExcelFileFormat.Xlsx,
                ".xlsm" => ExcelFileFormat.Xlsm,
                _ => ExcelFileFormat.Xlsx,
            };
        }
    }
}
