/*
 * Tracks which drag-drop host lies under an item being drawn, reading the current host from the
 * tool's shared ItemHostDrawingToolContext. HostHitTest moves Enter/Leave notifications between
 * hosts, HostConnect and HostDisconnect begin a drop or removal on the current host and remember
 * it, and Release leaves the entered host and cancels that pending drop.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.DrawingTools
{
    using GraphicalObjects.Editing.DrawingTools;
    using GraphicalObjects.Implementation;
    using GraphicalObjects.Implementation.Geometry;

    /// <summary>
    /// Drag'n'drop behaviour for <see cref="ItemHostDrawingTool" />.
    /// </summary>
    public class HostMouseOverBehaviour : DrawingToolBehaviour
    {
        private ItemHostDrawingToolContext hostContext;
        private IDragDropHost previousConnected;
        private IDragDropHost previousEntered;

        public HostMouseOverBehaviour(DrawingToolContext context)
        {
            var itemHost = context.Get<ItemHostDrawingToolContext>();
            hostContext = itemHost;
        }

        public void HostConnect(DrawingDocumentItem item)
        {
            hostContext.HostDragDropBehaviour?.BeginDrop(item, true);
            // Stored even when no host is present, so Release only cancels a drop that was
            // actually started on a host.
            previousConnected = hostContext.HostDragDropBehaviour;
        }

        public void HostDisconnect(DrawingDocumentItem item)
        {
            hostContext.HostDragDropBehaviour?.BeginDrop(item, false);
            previousConnected = hostContext.HostDragDropBehaviour;
        }

        public void HostHitTest(DrawingDocumentItem item)
        {
            // Enter and Leave are sent only when the host changes; if the mouse leaves all hosts,
            // the old host is left and previousEntered becomes null.
            if (previousEntered != hostContext.HostDragDropBehaviour)
            {
                previousEntered?.Leave(item);
                hostContext.HostDragDropBehaviour?.Enter(item);
                previousEntered = hostContext.HostDragDropBehaviour;
            }
        }

        public override void Release()
        {
            previousEntered?.Leave(null);
            previousConnected?.EndDrop(null, true); // try cancel start drop
        }
    }
}
