namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>The range of pages the preview shows changed.</summary>
    public class PreviewRangeChangedMessage : PrintPreviewMessage
    {
        public PreviewRangeChangedMessage(object sender) : base(sender)
        {
        }
    }
}
