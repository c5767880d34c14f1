/*
 * A print preview message carrying its sender and the newly chosen printer, fixed at construction,
 * to its receivers.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>Another printer was chosen: its page sizes apply.</summary>
    public class PrinterChangedNotificationMessage : PrintPreviewMessage
    {
        public PrinterChangedNotificationMessage(object sender, Printer printer) : base(sender)
        {
            Printer = printer;
        }

        public Printer Printer { get; }
    }
}
