/*
 * Signal-only message with no data beyond the sender from MessageBase.
 */
namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class ValidateDocumentMessage : MessageBase
    {
        public ValidateDocumentMessage(object sender) : base(sender)
        {
        }
    }
}
