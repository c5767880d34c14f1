/*
 * Settable per-layer rule: target scope text, layer type and id, and an attributes string.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintNetGroupLayerRule
    {
        string ToScope { get; set; }
        uint LayerType { get; set; }
        uint LayerId { get; set; }
        string Attributes { get; set; }
    }
}
