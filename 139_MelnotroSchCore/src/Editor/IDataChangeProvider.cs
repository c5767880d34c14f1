/*
 * Returns both the original and the current CoreObject for one Layer2Id, so callers can compare
 * them.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Editor;

public interface IDataChangeProvider
{
    CoreObject GetObjectOriginal(Layer2Id id);

    CoreObject GetObjectCurrent(Layer2Id id);
}
