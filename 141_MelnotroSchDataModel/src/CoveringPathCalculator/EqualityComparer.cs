/*
 * Treats graphical objects as equal when their unique ids match ignoring case, with null equal
 * only to null. Hashing uses the ordinal ignore-case comparer, so equal objects hash alike.
 */
using Melnotro.Sch.Base.Utils;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator;

class EqualityComparer : IEqualityComparer<IGraphicalObject>
{
    public static EqualityComparer Instance { get; } = new();

    public bool Equals(IGraphicalObject? x, IGraphicalObject? y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
        {
            return false;
        }

        return x.GetState_UniqueId().EqualsIgnoreCase(y.GetState_UniqueId());
    }

    public int GetHashCode(IGraphicalObject obj)
    {
        return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.GetState_UniqueId());
    }
}
