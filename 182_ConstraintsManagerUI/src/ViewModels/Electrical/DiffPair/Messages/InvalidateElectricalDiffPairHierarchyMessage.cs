/*
 * Message carrying a sender and a row item, exposed as VisualNode, for a differential-pair
 * hierarchy invalidation; both are set once in the constructor.
 */
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages
{
    internal class InvalidateElectricalDiffPairHierarchyMessage : IMessage
    {
        public InvalidateElectricalDiffPairHierarchyMessage(object sender, ElectricalDiffPairsItemViewModel visualNode)
        {
            Sender = sender;
            VisualNode = visualNode;
        }

        public object Sender { get; }

        public ElectricalDiffPairsItemViewModel VisualNode { get; }
    }
}
