/*
 * Model of the printer block: the name and availability are fixed at construction, and the
 * printer, copies, print range and start and stop pages are plain settable values. Until they are
 * set, the numbers are 0 and the printer is null.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    /// <summary>The printer block: the printer, the number of copies and the pages printed.</summary>
    public class PrintersSettings : IConfigurableSectionBlock
    {
        public PrintersSettings(string name, bool isAvailable)
        {
            Name = name;
            IsAvailable = isAvailable;
        }

        public string Name { get; }

        public bool IsAvailable { get; }

        public Printer Printer { get; set; }

        public int Copies { get; set; }

        public PrintRange PrintRange { get; set; }

        public int StartPage { get; set; }

        public int StopPage { get; set; }
    }
}
