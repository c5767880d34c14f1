using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>The print ranges the preview pages are counted by.</summary>
    public static class PrintRanges
    {
        /// <summary>Every page is printed, whatever the start and stop pages say.</summary>
        public const PrintRange PRINT_ALL_PAGES = PrintRange.AllPages;
    }
}
