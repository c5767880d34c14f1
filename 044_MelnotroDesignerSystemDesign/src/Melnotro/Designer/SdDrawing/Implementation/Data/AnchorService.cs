using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Move;

namespace Melnotro.Designer.SdDrawing.Implementation.Data
{
    // Keeps a page's free drawing primitives at their place when its sheet's size or margins change, which no file of
    // the tree held: written from its caller (the page control, before the sheet takes the new value). No item names
    // an anchor of its own, so a primitive keeps its distance to the top-left corner of the sheet's drawing area, where
    // its zones start; the page's Y grows upwards from the sheet's bottom, so a taller sheet or a larger top margin
    // moves it. Items bound to the system's objects stay where their connections place them.
    [Export(typeof(IAnchorService))]
    public class AnchorService : IAnchorService
    {
        public void ApplyAnchorToPrimitive(DrawingDocumentItem item, Vector sizeChange)
        {
            Move(item, new Vector(0, sizeChange.Y));
        }

        public void ApplyAnchorToPrimitive(DrawingDocumentItem item, Vector topLeftChange, Vector bottomRightChange)
        {
            Move(item, new Vector(topLeftChange.X, -topLeftChange.Y));
        }

        private static void Move(DrawingDocumentItem item, Vector offset)
        {
            if (offset != default(Vector) && PrimitiveTransform.IsFreePrimitive(item))
                PrimitiveTransform.Translate(offset).Apply(item);
        }
    }
}
