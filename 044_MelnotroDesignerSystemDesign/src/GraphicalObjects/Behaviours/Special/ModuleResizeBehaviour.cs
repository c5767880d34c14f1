using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special
{
    /// <summary>
    /// Keeps a module's entries where they are while the module is resized. An entry's offset is
    /// measured from the module's top-left corner (left and top sides) or its bottom-right corner
    /// (right and bottom sides), so each offset is changed to keep the entry at its place along its
    /// side while the side itself moves. A rect that would leave an entry off its side is refused.
    /// </summary>
    public class ModuleResizeBehaviour : BehaviourBase<ItemsHostDrawingDocumentItem>
    {
        /// <summary>
        /// Moves the entries' offsets for the module's new rect, before the module takes it.
        /// Returns false, changing nothing, when an entry would no longer fit on its side. The
        /// control point dragged does not matter: every side may have moved.
        /// </summary>
        public bool Execute(Rect rect, int controlPointIndex)
        {
            var entries = Container.Children.OfType<ModuleEntryDocumentItem>().ToArray();
            var oldRect = Container.GetBounds();
            if (rect.IsEmpty || oldRect.IsEmpty)
                return false;

            var newOffsets = new Vector[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                var entry = entries[i];
                bool fromFarCorner = entry.DockedToModuleSide is Dock.Bottom or Dock.Right;
                Point oldOrigin = fromFarCorner ? oldRect.BottomRight : oldRect.TopLeft;
                Point newOrigin = fromFarCorner ? rect.BottomRight : rect.TopLeft;
                Point place = oldOrigin + entry.Offset;
                var size = entry.GetBounds().Size;

                Vector offset = entry.Offset;
                if (entry.DockedToModuleSide is Dock.Left or Dock.Right)
                {
                    // Along a vertical side the entry keeps its height on the page; across it, it
                    // moves with its side.
                    offset.Y = place.Y - newOrigin.Y;
                    if (place.Y < rect.Top || place.Y + size.Height > rect.Bottom)
                        return false;
                }
                else if (entry.DockedToModuleSide is Dock.Top or Dock.Bottom)
                {
                    offset.X = place.X - newOrigin.X;
                    if (place.X < rect.Left || place.X + size.Width > rect.Right)
                        return false;
                }

                newOffsets[i] = offset;
            }

            for (int i = 0; i < entries.Length; i++)
            {
                entries[i].Offset = newOffsets[i];
            }

            return true;
        }

        /// <summary>
        /// Checks the entries again (their placement rules) after the module has changed.
        /// </summary>
        public void Validate()
        {
            foreach (var entry in Container.Children.OfType<ModuleEntryDocumentItem>())
            {
                entry.Validate();
            }
        }
    }
}
