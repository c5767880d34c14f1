/*
 * Returns an integer index for a given Layer2Id object identifier.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Compilation.Adapters;

public interface INetIndexProvider
{
    int GetIndexFor(Layer2Id objectId);
}
