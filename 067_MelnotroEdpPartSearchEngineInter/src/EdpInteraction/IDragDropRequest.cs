/*
 * Common shape for drag requests: each exposes its drag source context.
 */
namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction
{
    public interface IDragDropRequest
    {
        DragDropSourceContext Source { get; }
    }
}
