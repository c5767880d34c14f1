/*
 * Message asking listeners to refresh the constraint cells of one physical item view model.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Physical.Messages
{
    public class InvalidatePhysicalConstraintCellsMessage : IMessage
    {
        public InvalidatePhysicalConstraintCellsMessage(PhysicalItemViewModel sender)
        {
            Sender = sender;
        }
        public PhysicalItemViewModel Sender { get; }
        /// <summary>
        /// The explicit implementation gives IMessage consumers the typed sender as an object.
        /// </summary>
        object IMessage.Sender => Sender;
    }
}
