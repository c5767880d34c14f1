/*
 * Exposes a data object whose type is constrained to a schematic data container.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces
{
    public interface IHasSchDataBase<T> where T : ISchDataContainer
    {
        T DataObject { get; }
    }
}
