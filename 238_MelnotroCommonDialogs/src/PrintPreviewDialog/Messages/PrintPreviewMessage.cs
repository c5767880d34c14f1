namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Messages
{
    /// <summary>
    /// The base of the messages the print preview's view models send each other through the
    /// factory's messenger: who sent it.
    /// </summary>
    public abstract class PrintPreviewMessage
    {
        protected PrintPreviewMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
