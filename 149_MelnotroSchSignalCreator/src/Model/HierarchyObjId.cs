using System;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// Struct representing identifier of object with its hierarchy info.
/// </summary>
public readonly struct HierarchyObjId
    : IEquatable<HierarchyObjId>
{
    public readonly Layer2Id Id;
    public readonly HierarchyPath HierarchyPath;

    /// <summary>
    /// The same object reached through two different hierarchy paths gives two unequal ids.
    /// </summary>
    public HierarchyObjId(Layer2Id id, HierarchyPath hierarchyPath)
    {
        Id = id;
        HierarchyPath = hierarchyPath;
    }

    /// <summary>
    /// Check if values are exactly the same.
    /// </summary>
    public static bool operator ==(HierarchyObjId hierarchyObjId1, HierarchyObjId hierarchyObjId2)
    {
        return hierarchyObjId1.Equals(hierarchyObjId2);
    }

    /// <summary>
    /// Check if values are different.
    /// </summary>
    public static bool operator !=(HierarchyObjId hierarchyObjId1, HierarchyObjId hierarchyObjId2)
    {
        return !(hierarchyObjId1 == hierarchyObjId2);
    }

    public override bool Equals(object obj)
    {
        if (obj is HierarchyObjId hierarchyObjId)
        {
            return Equals(hierarchyObjId);
        } 

        return false;
    }

    public bool Equals(HierarchyObjId other)
    {
        // Both the object id and the hierarchy path must match.
        return Id == other.Id && HierarchyPath.Equals(other.HierarchyPath);
    }
}
