using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.Services.Move
{
    // Turns and flips the selected items, which no file of the tree held: written from its caller (the document
    // actions' rotate and flip commands). A selection of free drawing primitives only is turned a quarter or mirrored
    // about the centre of its bounds, as one undoable transaction of the document's command context; items bound to
    // the system's objects (modules, entries, connections, ports, notes ...) are placed by their connections and are
    // not turned.
    [Export(typeof(IDrawingItemMoveService))]
    public class DrawingItemMoveService : IDrawingItemMoveService
    {
        public bool CanRotate(DrawingDocumentItem[] items) => items != null && items.Length > 0 && items.All(PrimitiveTransform.IsFreePrimitive);

        public bool CanFlipByX(DrawingDocumentItem[] items) => CanRotate(items);

        public bool CanFlipByY(DrawingDocumentItem[] items) => CanRotate(items);

        public void Rotate(DrawingDocumentItem[] items, bool clockwise, ICommandContext commandContext)
        {
            if (CanRotate(items))
                Execute(items, PrimitiveTransform.Rotate(Pivot(items), clockwise), commandContext);
        }

        public void FlipByX(DrawingDocumentItem[] items, ICommandContext commandContext)
        {
            if (CanFlipByX(items))
                Execute(items, PrimitiveTransform.FlipByX(Pivot(items)), commandContext);
        }

        public void FlipByY(DrawingDocumentItem[] items, ICommandContext commandContext)
        {
            if (CanFlipByY(items))
                Execute(items, PrimitiveTransform.FlipByY(Pivot(items)), commandContext);
        }

        private static Point Pivot(DrawingDocumentItem[] items)
        {
            var bounds = items.Select(item => item.GetBounds()).Where(rect => !rect.IsEmpty).DefaultIfEmpty(new Rect()).Aggregate(Rect.Union);
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        /// <summary>
        /// Each item's change becomes a command that sets its moved geometry and, rolled back, its geometry from before.
        /// </summary>
        private static void Execute(DrawingDocumentItem[] items, PrimitiveTransform transform, ICommandContext commandContext)
        {
            var commands = items.Select(item =>
            {
                var before = PrimitiveTransform.Snapshot(item);
                transform.Apply(item);
                var after = PrimitiveTransform.Snapshot(item);
                before();
                return (ICommand)new SimpleCommand<DrawingDocumentItem>(item, _ => after(), _ => before());
            }).ToArray();
            commandContext.Execute(commands);
        }
    }
}
