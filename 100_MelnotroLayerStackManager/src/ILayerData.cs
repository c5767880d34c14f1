/*
 * Minimal layer definition on IEntityDefinition: name, plus enabled, shared and primitives flags.
 */
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager
{
    public interface ILayerData : IEntityDefinition
    {
        string Name { get; }

        bool IsEnabled { get; }

        bool IsShared { get; }

        bool HasPrimitives { get; }
    }
}
