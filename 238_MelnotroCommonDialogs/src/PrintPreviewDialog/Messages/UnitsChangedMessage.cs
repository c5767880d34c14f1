namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>The dialog's units were switched.</summary>
    public class UnitsChangedMessage : PrintPreviewMessage
    {
        public UnitsChangedMessage(object sender) : base(sender)
        {
        }
    }
}
