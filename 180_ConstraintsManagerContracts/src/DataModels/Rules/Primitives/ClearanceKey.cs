/*
 * Holds an ordered pair of board object clearance kinds as a value, with equality, hashing and
 * ordering that use both kinds, so it works as a key in hashed and sorted collections. A second
 * constructor maps host clearance ids to the local kind by name. The pair keeps its order: (A, B)
 * and (B, A) are different keys, and GetInverted builds the swapped one.
 */
using System;

namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

public readonly struct ClearanceKey : IEquatable<ClearanceKey>, IComparable<ClearanceKey>, IComparable
{
    public ClearanceKey(ObjectClearanceType clearanceType1, ObjectClearanceType clearanceType2)
    {     
        ClearanceType1 = clearanceType1;
        ClearanceType2 = clearanceType2;
    }

    /// <summary>
    /// The key of two board object kinds: each host kind read as the kind of the same name; a host
    /// kind without one is Undefined.
    /// </summary>
    public ClearanceKey(RT_PCB.TObjectClearanceId clearanceType1, RT_PCB.TObjectClearanceId clearanceType2)
        : this(ToObjectClearanceType(clearanceType1), ToObjectClearanceType(clearanceType2))
    {
    }

    private static ObjectClearanceType ToObjectClearanceType(RT_PCB.TObjectClearanceId id)
    {
        var name = id.ToString();
        // Only the first prefix that matches is removed, so eObjectClearance_X becomes X; a name
        // with none of these prefixes is parsed unchanged.
        foreach (var prefix in new[] { "eObjectClearanceID_", "eObjectClearance_", "ObjectClearanceType_" })
        {
            if (name.StartsWith(prefix, StringComparison.Ordinal))
            {
                name = name.Substring(prefix.Length);
                break;
            }
        }
        // The match is case-sensitive, and a name that fits no kind yields Undefined instead of
        // throwing.
        return Enum.TryParse(name, out ObjectClearanceType type) ? type : ObjectClearanceType.Undefined;
    }

    public ObjectClearanceType ClearanceType1 { get; }
    public ObjectClearanceType ClearanceType2 { get; }

    #region Equality, comparison, and hashing

    public bool Equals(ClearanceKey other)
    {
        return ClearanceType1 == other.ClearanceType1 && ClearanceType2 == other.ClearanceType2;
    }

    public override bool Equals(object? obj)
    {
        return obj is ClearanceKey other && Equals(other);
    }

    public override int GetHashCode()
    {
        // Hashes the same two fields that Equals compares, so equal keys always hash alike.
        return HashCode.Combine((int)ClearanceType1, (int)ClearanceType2);
    }

    public int CompareTo(object? obj)
    {
        if (!(obj is ClearanceKey other)) throw new ArgumentException("Object must be of type ClearanceKey");
        return CompareTo(other);
    }

    public int CompareTo(ClearanceKey other)
    {
        // Orders by the first kind's enum value and only then by the second, so sorted keys are
        // grouped by their first kind.
        int result = ClearanceType1.CompareTo(other.ClearanceType1);
        return result != 0 ? result : ClearanceType2.CompareTo(other.ClearanceType2);
    }

    public static bool operator ==(ClearanceKey left, ClearanceKey right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(ClearanceKey left, ClearanceKey right)
    {
        return !(left == right);
    }

    #endregion

    #region Operations

    /// <summary>
    /// Swapping twice gives back a key equal to the original.
    /// </summary>
    public ClearanceKey GetInverted()
    {
        return new ClearanceKey(ClearanceType2, ClearanceType1);
    }

    #endregion
}
