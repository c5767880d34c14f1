/*
 * A print preview message carrying only its sender, sent when the document's pages were
 * regenerated.
 */
namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>The document's pages were regenerated.</summary>
    public class PagesRegeneratedMessage : PrintPreviewMessage
    {
        public PagesRegeneratedMessage(object sender) : base(sender)
        {
        }
    }
}
