/*
 * Opens the BOM report window for a generator as a modal dialog with help attached, and reports
 * whether the dialog was confirmed and whether the variant changed in it.
 */
using Melnotro.BOM.Output;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.BOM.Report.ViewModels;
using Melnotro.BOM.Report.Views;

namespace Melnotro.BOM.Report
{
    public class BomReportService
    {
        /// <summary>
        /// A window closed with no dialog result counts as false; the variant flag is read after
        /// the dialog returns, so it reflects the final state.
        /// </summary>
        public static bool Show(IBomOutputGenerator bomOutputGenerator, out bool isVariantChangedInReportDialog)
        {
            var window = new BomReportWindow(bomOutputGenerator);
            new HelpWindowDecorator("WorkspaceManager").ApplyTo(window);
            var res = window.ShowDialog() ?? false;
            isVariantChangedInReportDialog = window.ViewModel.IsVariantChanged;

            return res;
        }
    }
}
