/*
 * Message asking listeners to rebuild the physical hierarchy. The sender can be any object, and
 * the affected node travels separately.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Physical.Messages
{
    public class InvalidatePhysicalHierarchyMessage : IMessage
    {
        public InvalidatePhysicalHierarchyMessage(object sender, PhysicalItemViewModel visualNode)
        {
            Sender = sender;
            VisualNode = visualNode;
        }

        public object Sender { get; }

        public PhysicalItemViewModel VisualNode { get; }
    }
}
