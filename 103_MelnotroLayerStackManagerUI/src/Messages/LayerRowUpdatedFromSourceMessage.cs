/*
 * A message carrying its sender and a LayerGridRow, which is read-only after construction; the
 * constructor does not check the row for null.
 */
using Melnotro.Infrastructure.Messaging;
using Melnotro.LayerStackManager.UI.Controls.Implementation;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class LayerRowUpdatedFromSourceMessage : MessageBase
    {
        public LayerRowUpdatedFromSourceMessage(object sender, LayerGridRow layerGridRow) : base(sender)
        {
            LayerGridRow = layerGridRow;
        }

        public LayerGridRow LayerGridRow { get; }
    }
}
