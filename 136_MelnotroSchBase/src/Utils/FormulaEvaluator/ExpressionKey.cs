/*
 * Key pairing a name with a level. Equality and hashing compare the name ordinally, ignoring case,
 * and require equal levels. Ordering sorts by level first, then by name ignoring case. Name
 * exposes the bf field.
 */
using System.Diagnostics;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

[DebuggerDisplay("{Name} : {level}")]
public readonly struct ExpressionKey
    : IEquatable<ExpressionKey>, IComparable<ExpressionKey>
{
    private readonly string bf;
    private readonly int level;

    public string Name => bf;

    public ExpressionKey(string name, int level)
    {
        this.bf = name;
        this.level = level;
    }

    public bool Equals(ExpressionKey other)
    {
        return level == other.level && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
    }

    public override bool Equals(object obj)
    {
        return obj is ExpressionKey other && Equals(other);
    }

    public override int GetHashCode()
    {
#pragma warning disable RS1024
        // Matches Equals: Width and WIDTH at level 2 are equal and hash alike.
        return StringComparer.OrdinalIgnoreCase.GetHashCode(Name) ^ level;
#pragma warning restore RS1024
    }

    public int CompareTo(ExpressionKey other)
    {
        var levelCompare = level.CompareTo(other.level);
        if (levelCompare != 0)
        {
            return levelCompare;
        }

        return string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
    }
}
