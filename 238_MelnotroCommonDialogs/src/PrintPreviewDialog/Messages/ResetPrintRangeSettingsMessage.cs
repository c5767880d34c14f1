namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>Printing is done: a range of the current page goes back to all pages.</summary>
    public class ResetPrintRangeSettingsMessage : PrintPreviewMessage
    {
        public ResetPrintRangeSettingsMessage(object sender) : base(sender)
        {
        }
    }
}
