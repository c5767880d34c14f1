/*
 * Drag request for placing a component: pairs its placement descriptor with the drag source
 * context that IDragDropRequest requires.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement
{
    public class ComponentDragDropRequest : IDragDropRequest
    {
        public PlacementDescriptor Component { get; set; }

        public DragDropSourceContext Source { get; set; }
    }
}
