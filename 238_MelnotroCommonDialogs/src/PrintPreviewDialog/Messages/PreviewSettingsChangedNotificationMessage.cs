namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>A setting the preview shows changed: the preview is redrawn.</summary>
    public class PreviewSettingsChangedNotificationMessage : PrintPreviewMessage
    {
        public PreviewSettingsChangedNotificationMessage(object sender) : base(sender)
        {
        }
    }
}
