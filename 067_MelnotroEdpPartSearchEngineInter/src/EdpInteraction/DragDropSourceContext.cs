/*
 * Holds the bitmap shown during a drag and the WPF element the drag starts from, both fixed by the
 * constructor.
 */
using System.Drawing;
using System.Windows;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction
{
    public class DragDropSourceContext
    {
        public DragDropSourceContext(Bitmap dragImage, UIElement uiElement)
        {
            DragImage = dragImage;
            UiElement = uiElement;
        }

        public Bitmap DragImage { get; }

        public UIElement UiElement { get; }
    }
}
