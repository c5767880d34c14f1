/*
 * Carries one layer ordering problem: the stack, the offending layer and a readable description,
 * which is also what ToString returns.
 */
namespace Melnotro.LayerStackManager.Implementation.DocumentServices;

public class LayerOrderingError : ILayerOrderingError
{
    public LayerOrderingError(ILayerStack stack, ILayer layer, string description)
    {
        Stack = stack;
        Layer = layer;
        Description = description;
    }

    public ILayerStack Stack { get; }
    public ILayer Layer { get; }
    public string Description { get; }

    public override string ToString()
    {
        // Description alone is returned, so stack and layer are not part of the text.
        return Description;
    }
}
