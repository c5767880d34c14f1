/*
 * Provides a canned repository for the print preview dialog: a fixed ten-page document, three
 * sample printers, metric units and a zoom step of 0.2. It also returns one general section
 * holding printer, page, scale and area blocks with starting values. Every other member still
 * throws from the base class.
 */
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.Properties;

using System.Linq;


namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Repositories
{
    public class PrintPreviewMockRepository : BasePrintPreviewDialogRepository
    {
        /// <summary>
        /// Shared by StopPage and GetPagesCount, so the default range 1 to 10 covers every page,
        /// and changing this value moves both.
        /// </summary>
        private const int PageCountValue = 10;
        /// <summary>
        /// Three fixed printers. The first, "Printer 1", is the one GetDefaultPrinter returns.
        /// </summary>
        private readonly Printer[] printers = new[]
        {
                new Printer("Printer 1", new[] { "A4", "A5" }, "A4"),
                new Printer("Printer 2", new[] { "A4" }, "A4"),
                new Printer("Printer 3", new[] { "A3", "A4" }, "A4")
            };

        public override IConfigurableSection[] GetAvailableSections()
        {
            // Each call builds new section and block objects, so edits made to one result do not
            // show up in the next call's result.
            var generalSettings = new GeneralSettings(Resources.PrintPreviewDialog_GeneralSection_Title, true);

            var printerSettings =
                new PrintersSettings(Resources.PrintPreviewDialog_PrinterAndPresetsSettings_Title, true)
                {
                    Copies = 1,
                    StartPage = 1,
                    StopPage = PageCountValue
                };

            generalSettings.RegisterSettingsBlock(printerSettings);

            var pageSettings = new PageSettings(Resources.PrintPreviewDialog_PageSettings_Title, true, true);

            generalSettings.RegisterSettingsBlock(pageSettings);

            var scaleAndPositionSettings =
                new ScaleAndPositionSettings(Resources.PrintPreviewDialog_ScaleAndPositionSettings_Title, true)
                {
                    Scale = 100
                };

            generalSettings.RegisterSettingsBlock(scaleAndPositionSettings);

            var areaToPrintSettings =
                new AreaToPrintSettings(Resources.PrintPreviewDialog_AreaToPoint_Title, true)
                {
                    EntireSheet = true
                };

            generalSettings.RegisterSettingsBlock(areaToPrintSettings);

            // All four blocks hang under the single general section returned here.
            return new IConfigurableSection[] { generalSettings };
        }

        public override Units Units => Units.Metric;

        public override Printer[] GetInstalledPrinters() => printers;

        public override Printer GetDefaultPrinter() => printers.FirstOrDefault();

        public override int GetPagesCount() => PageCountValue;

        public override double ZoomStepSize => 0.2;
    }
}
