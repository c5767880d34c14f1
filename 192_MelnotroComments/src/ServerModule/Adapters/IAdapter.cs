/*
 * Exposes the wrapped model object untyped, for adapters that hide their model.
 */
namespace Melnotro.Comments.ServerModule.Adapters;

internal interface IAdapter
{
    object AdaptedObject { get; }
}
