/*
 * Message carrying the row item whose constraint cells are to be invalidated; Sender is typed as
 * that item and also serves as IMessage.Sender.
 */
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages
{
    internal class InvalidateElectricalDiffPairConstraintCellsMessage : IMessage
    {
        public InvalidateElectricalDiffPairConstraintCellsMessage(ElectricalDiffPairsItemViewModel sender)
        {
            Sender = sender;
        }

        public ElectricalDiffPairsItemViewModel Sender { get; }

        object IMessage.Sender => Sender;
    }
}
