/*
 * Looks up CoreObject-derived items of type T by Layer2Id, or returns all of them.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

public interface IComplexObject<T> where T : CoreObject
{
    T GetObject(Layer2Id id);
    IEnumerable<T> GetObjects();
}
