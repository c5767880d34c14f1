/*
 * One symmetry mismatch: the stack, the property compared, and each of the two layers with its
 * value, plus a description.
 */
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager
{
    public interface ILayerSymmetryError
    {
        ILayerStack Stack { get; }

        IPropertyMetadata Property { get; }

        ILayer Layer1 { get; }

        object Value1 { get; }

        ILayer Layer2 { get; }

        object Value2 { get; }

        string Description { get; }
    }
}
