/*
 * Lets a connection point act as a drop host during drag-and-drop, reporting the look-from point
 * itself as observable and no direction.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Infrastructure.Composition;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    public class ConnectionPointDragDropBehaviour : DragDropHostBehaviorBase<ConnectionPointDocumentItem>
    {
        public override Point? GetObservablePoint(Point lookFrom)
        {
            return lookFrom;
        }

        public override Vector GetDirection(Point lookFrom)
        {
            return Vectors.Empty;
        }

        /// <summary>
        /// With up to 2 connected lines a connection may enter; with exactly 2 a dragged connection
        /// point may also enter; with 3 or more nothing enters.
        /// </summary>
        protected override bool CanEnter(DrawingDocumentItem item)
        {
            // Allow connection point only if there is less or equal ports connected. But allow 2 connections for case when the connection point is dragged from the middle of the connection.
            return item is ConnectionDocumentItem && Container.ConnectedLines.Count() < 3 ||
                   item is ConnectionPointDocumentItem && Container.ConnectedLines.Count() == 2;
        }

        protected override bool CanDrop(DrawingDocumentItem item, bool isDropped)
        {
            // Adds no rule of its own; dropping is decided by the base class.
            return base.CanDrop(item, isDropped);
        }
    }
}
