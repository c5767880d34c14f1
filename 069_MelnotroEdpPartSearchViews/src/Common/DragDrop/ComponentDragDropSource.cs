/*
 * Wraps a placement descriptor as a drag source. When a drag starts, it turns the descriptor into
 * a ComponentDragDropRequest that also carries the drag image and the element the drag began on.
 */
using System;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public class ComponentDragDropSource : DragDropSourceBase
    {
        public PlacementDescriptor Component { get; }

        public ComponentDragDropSource(IBusyIndicator busyIndicator, Func<System.Drawing.Bitmap> dragImageCreator, PlacementDescriptor component) : base(busyIndicator, dragImageCreator)
        {
            Component = component;
        }
        
        /// <summary>
        /// Returns null when no component was given. Otherwise the base's image creator runs again
        /// on every call, and a missing creator leaves the image null.
        /// </summary>
        public ComponentDragDropRequest MakeRequest(System.Windows.UIElement sourceElement)
        {
            if (Component == null)
            {
                return null;
            }

            return new ComponentDragDropRequest
            {
                Component = Component,
                Source = new DragDropSourceContext(DragImageCreator?.Invoke(), sourceElement)
            };
        }
    }
}
