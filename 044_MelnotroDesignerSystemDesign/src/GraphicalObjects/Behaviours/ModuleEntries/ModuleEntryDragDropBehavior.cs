using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.ModuleEntries
{
    /// <summary>
    /// Lets the end of a connection being drawn or dragged attach to a module entry: at the entry's
    /// pin point, from the side the entry is docked to. An entry takes one connection; the point
    /// already pinned to it may always come back, and a point may always be taken off it.
    /// </summary>
    public class ModuleEntryDragDropBehavior : DragDropHostBehaviorBase<ModuleEntryDocumentItem>
    {
        public override Point? GetObservablePoint(Point lookFrom)
        {
            return Container.GetObservablePoint(lookFrom);
        }

        public override Vector GetDirection(Point lookFrom)
        {
            return Container.GetDirection(lookFrom);
        }

        protected override bool CanEnter(DrawingDocumentItem item)
        {
            switch (item)
            {
                case null:
                    // A drag that names no item (a branch point moved) is judged by the tool.
                    return true;
                case ConnectionPointDocumentItem point:
                    return point.PinItem == Container || (!IsConnected() && point.CanPin(Container));
                case ConnectionDocumentItem connection:
                    return new[] { connection.FirstPoint, connection.SecondPoint }.Any(p => p?.PinItem == Container) || !IsConnected();
                default:
                    return false;
            }
        }

        protected override bool CanDrop(DrawingDocumentItem item, bool isDropped)
        {
            // Taking a connection off the entry is always allowed.
            return !isDropped || CanEnter(item);
        }

        /// <summary>
        /// Whether the entry's logical entry already has a connection; while a drop is under way the
        /// entry shows the drop's state instead, so the stored one is read here.
        /// </summary>
        private bool IsConnected()
        {
            return Container.LogicalObject != null && Container.LogicalObject.GetConnection() != null;
        }
    }
}
