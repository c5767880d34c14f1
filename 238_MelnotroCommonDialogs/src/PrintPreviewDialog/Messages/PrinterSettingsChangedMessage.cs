using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>The chosen printer's own settings dialog is to be shown and applied.</summary>
    public class PrinterSettingsChangedMessage : PrintPreviewMessage
    {
        public PrinterSettingsChangedMessage(object sender, Printer printer) : base(sender)
        {
            Printer = printer;
        }

        public Printer Printer { get; }
    }
}
