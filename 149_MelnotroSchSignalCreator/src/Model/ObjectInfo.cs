/*
 * Extends BaseObjectInfo with an optional bus signal index, harness entries path and repeat value,
 * and makes all three part of equality and hashing. Equals and EqualsWithoutHierarchy each pair
 * the matching base comparison with one shared check of these fields. The hash is computed once in
 * the constructor.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Project;
using System;
using Melnotro.Sch.Core.Model;

namespace Melnotro.Sch.SignalCreator.Model;

public class ObjectInfo : BaseObjectInfo, IEquatable<ObjectInfo>
{
    public int? BusSignalIndex { get; }
    public HarnessEntriesPath? HarnessEntriesPath { get; }
    public int? RepeatValue { get; }
    /// <summary>
    /// Cached at construction from the base hash and the three optional fields.
    /// </summary>
    private readonly int hashCodeValue;

    public ObjectInfo(
        Layer3Id id,
        Rt_Schematic.TObjectId type,
        CoreObject value,
        HierarchyPath hierarchyPath,
        int? busSignalIndex = null,
        HarnessEntriesPath? harnessEntriesPath = null,
        int? repeatValue = null
    ) : base(id, type, value, hierarchyPath)
    {
        BusSignalIndex = busSignalIndex;
        HarnessEntriesPath = harnessEntriesPath;
        RepeatValue = repeatValue;
        hashCodeValue = CalculateHashCode();
    }

    public bool IsObjectFromBusSignal()
    {
        // Only an index of exactly -1 counts; a null index or any other number returns false.
        return BusSignalIndex.HasValue && BusSignalIndex.Value == -1;
    }

    #region Object overrides

    public override bool Equals(object obj)
    {
        return obj is ObjectInfo objectInfo &&
               Equals(objectInfo);
    }

    #endregion Object overrides

    #region IEquatable implementation

    public bool Equals(ObjectInfo? other)
    {
        return base.Equals(other) &&
               EqualsInternal(other);
    }

    public bool EqualsWithoutHierarchy(ObjectInfo? other)
    {
        return base.EqualsWithoutHierarchy(other) &&
               EqualsInternal(other);
    }

    private bool EqualsInternal(ObjectInfo? other)
    {
        if (other == null)
            return false;

        // Two optional values match only if both are absent or both hold the same number; one set
        // and one absent never match. The same rule is applied next to the harness path, then to
        // the repeat value.
        if (!BusSignalIndex.HasValue && !other.BusSignalIndex.HasValue ||
                BusSignalIndex is { } busSignalIndex && other.BusSignalIndex is { } otherBusSignalIndex && busSignalIndex == otherBusSignalIndex)
        {
            // Harness paths match when both are null or when this path's Equals accepts the
            // other's.
            if (HarnessEntriesPath == null && other.HarnessEntriesPath == null ||
                HarnessEntriesPath != null && HarnessEntriesPath.Equals(other.HarnessEntriesPath))
            {
                if (!RepeatValue.HasValue && !other.RepeatValue.HasValue) 
                    return true;
                // Reached only when at least one repeat value is set. If just one is set, neither
                // branch returns and the method falls through to false.
                if (RepeatValue is { } repeatValue && other.RepeatValue is { } otherRepeatValue)
                    return repeatValue == otherRepeatValue;
            }
        }

        return false;
    }

    #endregion IEquatable implementation

    public override int GetHashCode()
    {
        return hashCodeValue;
    }

    private int CalculateHashCode()
    {
        // Folds each present field into the base hash with multiplier 31 and skips absent ones,
        // e.g. base 7 with only bus index 2 gives 7*31+2 = 219.
        var result = base.GetHashCode();
        if (BusSignalIndex.HasValue)
            result = result * 31 + BusSignalIndex.Value.GetHashCode();
        if (HarnessEntriesPath != null)
            result = result * 31 + HarnessEntriesPath.GetHashCode();
        if (RepeatValue.HasValue)
            result = result * 31 + RepeatValue.Value.GetHashCode();
        return result;
    }
}
