/*
 * Renders a BOM output as metafile pages by generating a temporary Excel workbook and reading its
 * pages through Excel automation. Calls go in this order: constructor, Prepare, GetPageCount and
 * GetPage, then Dispose. The constructor creates a unique temporary folder, Prepare writes an
 * .xlsx file into it and opens it, the page methods read from the open workbook, and Dispose
 * closes Excel and deletes the folder. Errors in Prepare and the page methods are sent to the
 * workspace message manager instead of being thrown.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Melnotro.BOM.Export.Excel;
using Melnotro.BOM.Export.Excel.Automation;
using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;
using DXP;
using IStrings = RT_CommonInterfaces.IStrings;

namespace Melnotro.BOM.Output.OutputJob
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputMetafileHelper
    {
        private readonly OutputSettings settings;
        private readonly string tmpFolder;

        private IExcel excel;
        private bool prepared;

        public OutputMetafileHelper(OutputSettings settings)
        {
            this.settings = settings;
            // A fresh GUID-named folder keeps concurrent helpers from sharing or deleting each
            // other's files.
            this.tmpFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Directory.CreateDirectory(this.tmpFolder);
        }

        public void Prepare()
        {
            try
            {
                // When no workbook is produced, excel stays null and prepared stays false, so
                // GetPageCount returns 0.
                if (!GenerateExcelFile(tmpFolder, out string fileName))
                {
                    excel = null;
                    return;
                }

                excel = new ExcelAutomationAdapter(null);
                excel.OpenWorkbook(fileName);

                // This is set only after the workbook has opened; any exception above leaves it
                // false.
                prepared = true;
            }
            catch (Exception ex)
            {
                ReportErrorInMessages(ex.Message);
            }
        }

        public void Dispose()
        {
            ((IDisposable)excel)?.Dispose();
            // Deletion errors are swallowed so that Dispose does not throw.
            try
            {
                Directory.Delete(tmpFolder, true);          // Recursive delete
            }
            catch { }
        }

        public int GetPageCount()
        {
            try
            {
                // Without a successful Prepare the count is 0 and Excel is not touched.
                return prepared ? excel.GetPageCount(true) : 0;
            }
            catch (Exception ex)
            {
                // The error should have already been caught in Prepare()
                ReportErrorInMessages(ex.Message);
                return 0;
            }
        }

        public byte[] GetPage(int pageIndex, out long dataSize)
        {
            try
            {
                // pageIndex is zero-based, while the error text shows it one-based, so index 0 is
                // reported as "(page 1)". On failure the caller gets an empty array and a size of
                // 0.
                return excel.GetPageAsMetafile(pageIndex, out dataSize, true);
            }
            catch (Exception ex)
            {
                ReportErrorInMessages(ex.Message + $" (page {pageIndex + 1})");
                dataSize = 0;
                return new byte[] { };
            }
        }

        private static void ReportErrorInMessages(string errorMessage)
        {
            // Without a workspace or message manager, the error is dropped without any report.
            var messageManager = GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            if (messageManager == null)
            {
                return;
            }
            messageManager.AddMessage("[Fatal Error]", errorMessage, "BOM Export", null, null, null, 74, false, null, null);
        }

        private bool GenerateExcelFile(string targetFolder, out string fileName)
        {
            var bomGenerator = CreateOutputGenerator(settings);
            using ((IDisposable)bomGenerator)
            {
                // A random name with an .xlsx extension inside the temporary folder keeps each
                // generated workbook distinct.
                fileName = Path.Combine(targetFolder, Path.ChangeExtension(Path.GetRandomFileName(), ".xlsx"));

                // The batch mode is set on this generator's configuration just before generation.
                bomGenerator.Configuration.General.BatchMode = BomReportMode.Supliers;
                // Notification of the finished file is off for this temporary workbook, and the
                // file name is passed explicitly.
                bomGenerator.GenerateOutput(null, fileName, false, true, true, true);

                return true;
            }
        }
        
        /// <summary>
        /// Violations reports have no spreadsheet form here. That type throws
        /// ArgumentOutOfRangeException, which Prepare catches and reports.
        /// </summary>
        private IBomOutputGenerator CreateOutputGenerator(OutputSettings settings)
        {
            OutputConfiguration configuration = new OutputConfiguration(settings);
            switch (configuration.OutputType)
            {
                case BomOutputType.Bom:
                    return new BomOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                case BomOutputType.BomCompare:
                    return new BomCompareOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                case BomOutputType.ManufacturingBom:
                    return new ManufacturingOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
