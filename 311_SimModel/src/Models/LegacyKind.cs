/*
 * A legacy kind and subkind pair, plus a comparer that makes two pairs equal when both strings
 * match, so pairs can be used as dictionary keys.
 */
namespace SimModel.Models;

internal class LegacyKindComparer : IEqualityComparer<LegacyKind?>
{
    public bool Equals(LegacyKind? x, LegacyKind? y)
    {
        // Plain string equality, so matching is case-sensitive; two nulls are equal.
        if (x?.ModelKind == y?.ModelKind)
            return x?.ModelSubKind == y?.ModelSubKind;
        return false;
    }

    public int GetHashCode(LegacyKind obj)
    {
        return obj.ModelKind.GetHashCode() + obj.ModelSubKind.GetHashCode();
    }
}

internal class LegacyKind
{
    public LegacyKind(string modelKind, string modelSubKind, bool modelRequired = true)
    {
        ModelKind = modelKind;
        ModelSubKind = modelSubKind;
        ModelRequired = modelRequired;
    }

    public string ModelKind { get; }

    public string ModelSubKind { get; }

    /// <summary>
    /// Show if model kind requires assigned model.
    /// </summary>
    public bool ModelRequired { get; }
}
