using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>The chosen printer is to become the default one.</summary>
    public class SetPrinterAsDefaultMessage : PrintPreviewMessage
    {
        public SetPrinterAsDefaultMessage(object sender, Printer printer) : base(sender)
        {
            Printer = printer;
        }

        public Printer Printer { get; }
    }
}
