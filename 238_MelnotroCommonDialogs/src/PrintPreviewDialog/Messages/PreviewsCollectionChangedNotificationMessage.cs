namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>The set of preview pages changed: the preview is rebuilt.</summary>
    public class PreviewsCollectionChangedNotificationMessage : PrintPreviewMessage
    {
        public PreviewsCollectionChangedNotificationMessage(object sender) : base(sender)
        {
        }
    }
}
